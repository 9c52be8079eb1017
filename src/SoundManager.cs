/*
 * Persistent audio hub: the first instance survives scene loads, and later copies destroy
 * themselves. It stores the music and sound volumes in PlayerPrefs. It broadcasts volume, pause,
 * resume and play events that MAudioSource components subscribe to. On each scene load it maps the
 * build index to a music clip and switches MusicSource only when that clip changes.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour 
{
    public static SoundManager Instance;

    public float MusicVolume
    {
        get { return PlayerPrefs.GetFloat("MusicVolume", 1.0f); } 
        private set
        {
            PlayerPrefs.SetFloat("MusicVolume", value);
            PlayerPrefs.Save();
        }
    }

    public float SoundVolume
    {
        get{ return PlayerPrefs.GetFloat("SoundVolume", 1.0f); }
        private set
        {
            PlayerPrefs.SetFloat("SoundVolume", value);
            PlayerPrefs.Save();
        }
    }

    public AudioSource MusicSource;

    public AudioClip menu;
    public AudioClip act_1;
    public AudioClip act_2;
    public AudioClip act_3;
    private int currentMusicIndex = -1;
    public AudioClip[] musicAudioClip;

    public enum SoundName
    {
        Coin,
        Bonus,
        Wheel
    }

    //SOUND MANAGER /////
    public event VolumeMethodContainer SoundVolumeChange;
    public event VolumeMethodContainer MusicVolumeChange;

    //MUSIC PAUSE / RESUME   
    public event MethodContainer AudioPause;
    public event MethodContainer AudioResume;

    //PLAY SOUND
    public event PlayContainer Play;

    public delegate void VolumeMethodContainer(float volume);

    public delegate void MethodContainer();

    public delegate void PlayContainer(SoundManager.SoundName sName);


    private void OnEnable()
    {
        // Subscribed in OnEnable and removed in OnDisable, so the handler is not left on the
        // static event after this object is disabled.
        SceneManager.sceneLoaded += OnLevelFinishedLoading;
    }
    private void OnDisable()
    {
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }
    private void CheckCurrentScene(Scene scene, int minIndex, int maxIndex, int clipIndex)
    {
        int _index = scene.buildIndex;
        int act = (_index - 1) / 5 + 1;

        if (_index > minIndex && _index < maxIndex && currentMusicIndex != clipIndex)
        {
            currentMusicIndex = clipIndex;
            SetMusicClip(musicAudioClip[currentMusicIndex]);
        }
       
    }

    void SetClipIndexByScene(int sceneIndex)
    {
        int index = 0;
        // Index 0 keeps clip 0; scenes 1 to 5 map to 1 and scenes 6 to 10 map to 2. For example,
        // scene 7 gives (7-1)/5+1 = 2.
        if (sceneIndex!=0)
        {
            index = (sceneIndex - 1) / 5 + 1;
        }
        // Skipping an unchanged index keeps the music playing across levels of the same act
        // instead of restarting it.
        if (currentMusicIndex!=index)
        {
            currentMusicIndex = index;
            SetMusicClip(musicAudioClip[currentMusicIndex]);
        }
        
    }

    void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        int _index = scene.buildIndex;
        SetClipIndexByScene(_index);

    }

	void Awake () 
	{
		// Unity's implicit bool on an object is false for null or destroyed instances.
		if(!Instance)
        {
			Instance = this;
            DontDestroyOnLoad(gameObject);
        }
		else if(Instance!= this)
        {
			Destroy(gameObject);
		}
	}

    public void PlaySound(SoundName sName)
    {
        // Each broadcast reaches all subscribed sources; SoundBaseScript filters them by name.
        Play(sName);
    }

    public void ResumePausedAudio()
    {
        AudioResume();
    }

    public void PauseAllAudio()
    {
        AudioPause();
    }

    public void SetSoundVolume(float volume)
    {
        SoundVolume = volume;
        SoundVolumeChange(volume);
    }

    public void SetMusicVolume(float volume)
    {
        MusicVolume = volume;
        MusicVolumeChange(volume);
    }

    //INGAME MUSIC///
    public void SetMusicClip(AudioClip clip)
    {
        MusicSource.clip = clip;
        MusicSource.Play();
    }
}

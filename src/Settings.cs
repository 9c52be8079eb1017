/*
 * Binds the sound and music sliders to SoundManager, which persists each change and notifies the
 * listening audio sources.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour {

    public static Settings Instance;


    public Slider soundSlider;
	public Slider musicSlider;

	void Awake () 
	{
		Instance = this;

        soundSlider.onValueChanged.AddListener(delegate {SoundVoulumeChange();});
        musicSlider.onValueChanged.AddListener(delegate {MusicVolumeChange();});
	}

    // Use this for initialization
    void Start ()
    {
        // Setting a slider's value fires its onValueChanged listener when the value changes, which
        // writes the same volume back through SoundManager.
        soundSlider.value = SoundManager.Instance.SoundVolume;
        musicSlider.value = SoundManager.Instance.MusicVolume;

	}
	
    void SoundVoulumeChange()
    {
        SoundManager.Instance.SetSoundVolume(soundSlider.value);
    }

    void MusicVolumeChange()
    {
        SoundManager.Instance.SetMusicVolume(musicSlider.value);
    }
}

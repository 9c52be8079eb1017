using UnityEngine;
using System;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
	static AudioManager instance;

	public static AudioManager Instance
	{
		get
		{
            return instance;
		}
	}

	public Slider SoundSlider;
	public Slider MusicSlider;

	public Audio[] Clips;

    [Range(0f, 1f)]
    public float MusicVolume =1f;

    [Range(0f, 1f)]
    public float SoundVolume =1f;

	/// <summary>
	/// Instance is set only in Awake. DontDestroyOnLoad keeps this manager across scene loads. The
	/// sliders only store the new volume values.
	/// </summary>
	void Awake ()
	{
		instance = this;

        SoundSlider.onValueChanged.AddListener(OnSoundVolumeChanged);
        MusicSlider.onValueChanged.AddListener(OnMusicVolumeChanged);

        DontDestroyOnLoad(this);
	}

	/// <summary>
	/// Plays the first clip whose Name matches. An unknown name does nothing.
	/// </summary>
	public void Play(string name)
	{
		foreach (var item in Clips)
		{
			if(item.Name == name)
			{
				item.Play();
				return;
			}
		}
	}

    public void OnMusicVolumeChanged(float value)
    {
        MusicVolume = value;
    }

    public void OnSoundVolumeChanged(float value)
    {
        SoundVolume = value;
    }
}

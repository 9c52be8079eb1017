using UnityEngine;

/// <summary>
/// A named clip of AudioManager, played on its own AudioSource.
/// </summary>
[System.Serializable]
public class Audio
{
	public string Name;
	public AudioClip Clip;
	public AudioSource Source;

	public void Play()
	{
		Source.clip = Clip;
		Source.Play();
	}
}

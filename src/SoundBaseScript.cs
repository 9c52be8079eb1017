/*
 * Sound-effect variant of MAudioSource. It follows the sound volume and plays its clip when
 * SoundManager broadcasts a matching SoundName.
 */
using UnityEngine;

public class SoundBaseScript : MAudioSource
{
    [SerializeField]
    protected SoundManager.SoundName SoundName;

    protected override void InitVolume()
    {
        base.InitVolume();
        if (SoundManager)
        {
            AudioSource.volume = SoundManager.SoundVolume;
        }
    }

    protected override void Subscribe()
    {
        base.Subscribe();
        SoundManager.SoundVolumeChange += this.SetVolume;
        SoundManager.Play += this.OnPlayEvent;
    }

    protected override void Unsubscribe()
    {
        base.Unsubscribe();
        SoundManager.SoundVolumeChange -= this.SetVolume;
        SoundManager.Play -= this.OnPlayEvent;
    }

    protected virtual void OnPlayEvent(SoundManager.SoundName sName)
    {
        // Every subscribed source hears each broadcast, but only matching, idle ones play, so
        // repeated requests don't restart a clip.
        if(SoundName == sName && !AudioSource.isPlaying)
        {
            AudioSource.Play();
        }
    }
}

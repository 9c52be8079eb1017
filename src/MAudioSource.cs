/*
 * Base class for audio components tied to the persistent SoundManager. Awake caches the
 * AudioSource. Start fetches the manager, applies the volume through InitVolume and subscribes to
 * global pause and resume events. OnDestroy unsubscribes, because the manager survives scene loads
 * and would otherwise keep handlers of destroyed objects.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MAudioSource : MonoBehaviour
{
    protected AudioSource    AudioSource;
    protected SoundManager   SoundManager;
    protected bool           IsPaused;
    protected bool           IsSubscribed;

    protected virtual void Awake()
    {
        AudioSource = GetComponent<AudioSource>();
    }

    protected virtual void Start()
    {
        SoundManager = SoundManager.Instance;

        InitVolume();
        if (SoundManager){
            this.Subscribe();
        }
    }

    protected virtual void Subscribe()
    {
        this.IsSubscribed = true;
        SoundManager.AudioPause += this.Pause;
        SoundManager.AudioResume += this.Resume;
    }

    protected virtual void Unsubscribe()
    {
        this.IsSubscribed = false;
        SoundManager.AudioPause -= this.Pause;
        SoundManager.AudioResume -= this.Resume;
    }

    protected virtual void SetVolume(float volume)
    {
        this.AudioSource.volume = volume;
    }

    /// <summary>
    /// Empty hook; subclasses apply either the music volume or the sound volume here.
    /// </summary>
    protected virtual void InitVolume()
    {
        
    }

    protected virtual void Pause()
    {
        this.AudioSource.Pause();
        this.IsPaused = true;
    }

    protected virtual void Resume()
    {
        // Only unpauses sources that this component itself paused, so stopped sources stay silent.
        if (this.IsPaused)
        {
            this.IsPaused = false;
            this.AudioSource.UnPause();
        }
    }

    protected virtual void OnDestroy()
    {
        if (this.IsSubscribed && this.SoundManager)
        {
            this.Unsubscribe();
        }
    }
}

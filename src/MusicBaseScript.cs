/*
 * Music variant of MAudioSource: it starts at the saved music volume and follows MusicVolumeChange
 * events until it unsubscribes.
 */
using UnityEngine;


public class MusicBaseScript : MAudioSource
{

    protected override void InitVolume()
    {
        base.InitVolume();
        if (SoundManager)
        {
            AudioSource.volume = SoundManager.MusicVolume;
        }
    }

    protected override void Subscribe()
    {
        base.Subscribe();
        SoundManager.MusicVolumeChange += this.SetVolume;
    }

    protected override void Unsubscribe()
    {
        base.Unsubscribe();
        SoundManager.MusicVolumeChange -= this.SetVolume;
    }

}

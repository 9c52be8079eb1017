/*
 * On start, switches the shared music player to the act_1 clip if a SoundManager exists.
 */
using UnityEngine;

public class AudioLevelControl : MonoBehaviour 
{
    void Start ()
    {
		if (SoundManager.Instance)
        {
            SoundManager.Instance.SetMusicClip(SoundManager.Instance.act_1);
        }
	}
}

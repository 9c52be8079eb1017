/*
 * Singleton exposing this scene's act and level numbers, which NextLevel reads.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour {

	public static LevelInfo Instance;
	public int act;
	public int level;

	void Awake ()
	{
		Instance = this;
	}
}

/*
 * On start, keeps the app running while unfocused and stops the screen from sleeping.
 */
using UnityEngine;

public class DontGoToSleep : MonoBehaviour
{
	void Start ()
	{
		Application.runInBackground = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}

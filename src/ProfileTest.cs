/*
 * Loads the profile on start, copying the backup if no file exists, and writes it back.
 */
using UnityEngine;

public class ProfileTest : MonoBehaviour
{
	void Start ()
	{
		var profile = Profile.Instance;
		profile.Save();
	}

	void Update ()
	{
	
	}
}

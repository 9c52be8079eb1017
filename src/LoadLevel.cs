/*
 * Loads the scene named in levelName, which is "menu" unless set otherwise.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {

	public string levelName = "menu";

	public void LoadLvl()
    {
        Application.LoadLevel(levelName);
    }
}

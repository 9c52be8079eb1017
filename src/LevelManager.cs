/*
 * Sets each level button's state from PlayerPrefs "LVL_<act>_<level>" and passes the act number on
 * to it.
 */
using UnityEngine;

public class LevelManager :MonoBehaviour 
{
	private string Act;
	public LevelButton[] lvlBtns;
	public int actNum=1;

	void Start ()
    {
		PlayerPrefs.SetInt (Act, 1);
		for (int i = 0; i < lvlBtns.Length; i++) 
		{
			int num = lvlBtns [i].lvlNumber;

			int lvl = PlayerPrefs.GetInt ("LVL_" + actNum + "_" + num);

			// 0 locks, 1 marks new and 2 opens; other values keep the locked sprite set in Awake.
			// Level 1 is opened whatever is stored.
			if (lvl == 0) 
			{
				lvlBtns [i].LockLevel ();	
			}

			if (lvl == 1)
			{
				lvlBtns [i].NewLevel ();
			}

			if (lvl == 2)
			{
				lvlBtns [i].OpenLevel ();
			}
			if (lvlBtns [i].lvlNumber == 1) 
			{
				lvlBtns [i].OpenLevel ();
			}
			lvlBtns[i].Initialize (actNum);
		}
	}

}

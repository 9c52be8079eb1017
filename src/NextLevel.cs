/*
 * Loads the next level scene on a click or the N key, rolling over to the next act after level 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextLevel : MonoBehaviour {

	Button btn;
	int act;
	int level;
	int lvlCountInAct = 5;

	void Start ()
	{
		btn = GetComponent<Button> ();
		btn.onClick.AddListener (Next);
		level = LevelInfo.Instance.level;
		act = LevelInfo.Instance.act;
		
		
	}
	
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.N)) 
		{
			Next ();
		}
	}



	void Next()
	{
		// Act 1 level 5 loads "LVL_2_1"; act 1 level 2 loads "LVL_1_3".
		if (level>=lvlCountInAct)
		{
			act++;
			Application.LoadLevel ("LVL_" + act + "_" + 1);

		}
		else
		{
			level++;
			Application.LoadLevel ("LVL_" + act + "_" + level);
		}
	}
}

/*
 * Handles reaching a level's finish trigger. A Player-layer touch stops the character, writes
 * progress to PlayerPrefs keys "LVL_<act>_<level>", and shows the win panel. On Start, a key at 1
 * for the current level is raised to 2.
 */
using UnityEngine;

public class CompleteControl : MonoBehaviour {
    private int act;
    private int level;
    private bool toNextAct;

    string actName;
    string actPanelName;
    int nextLevelNumber;
    int nextActNumber;
    int levelCheck;
    int actCheck;

    // Use this for initialization
    void Start()
    {
        levelCheck = PlayerPrefs.GetInt(actName);
        actCheck = PlayerPrefs.GetInt(actPanelName);
        level = LevelInfo.Instance.level;
        act = LevelInfo.Instance.act;
        if (PlayerPrefs.GetInt("LVL_" + act + "_" + level) == 1)
            PlayerPrefs.SetInt("LVL_" + act + "_" + level, 2);
    }
	
	// Update is called once per frame
	void Update () {
	    // The Q key finishes the level at once.
	    if(Input.GetKeyDown(KeyCode.Q))
        {
            LevelSucces();
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            other.gameObject.GetComponent<CharController>().speed=0;
            LevelSucces();
        }
    }

    void LevelSucces()
    {
       
       
        // EndGame does not return here, so finishing act 3 level 5 still writes LVL_4_1 and calls
        // YouWin.
        if (level == 5 && act == 3) GameMenu.Instance.EndGame();
        // Example: finishing act 1 level 4 sets LVL_1_5 to 1; finishing level 5 sets LVL_2_1 to 1.
        if (level < 5)
        {
            level++;
            PlayerPrefs.SetInt("LVL_" + act + "_" + level, 1);
            Debug.Log(PlayerPrefs.GetInt("LVL_" + act + "_" + level));
        }
        else if (level >= 5)
        {
            act++;
            level = 1;
            PlayerPrefs.SetInt("LVL_" + act + "_" + level, 1);
        }
        if (GameMenu.Instance)
            GameMenu.Instance.YouWin();
    }
}

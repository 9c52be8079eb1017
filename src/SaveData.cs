/*
 * Static counters and flags backed by PlayerPrefs. Every setter writes and saves immediately, so
 * the values survive restarts.
 */
using UnityEngine;

public class SaveData
{
	public static int Crystals
	{
		get { return PlayerPrefs.GetInt("Crystals",0);}
		set 
		{
			PlayerPrefs.SetInt("Crystals", value);
			PlayerPrefs.Save();
		}
	}
	public static int Coins
    {
        get { return PlayerPrefs.GetInt("Coins",0);}
        set
        {
            PlayerPrefs.SetInt("Coins", value);
            PlayerPrefs.Save();
        }
    }

	public static int WasCoinInsert
    {
        get { return PlayerPrefs.GetInt("WasCoinInsert",0);}
        set
        {
            PlayerPrefs.SetInt("WasCoinInsert", value);
            PlayerPrefs.Save();
        }
    }

    public static int CurrentDress
    {
        // The skin defaults to 33 when nothing is saved; the other values default to 0.
        get { return PlayerPrefs.GetInt("CurrentDress",33);}
        set
        {
            PlayerPrefs.SetInt("CurrentDress", value);
            PlayerPrefs.Save();
        }
    }
}

/*
 * Changes the persisted crystal and coin totals and refreshes the matching UIManager labels, so a
 * UIManager must exist in the scene.
 */
using UnityEngine;

public class ScoresManager : MonoBehaviour 
{
	public static ScoresManager Instance;
	void Awake ()
	{
		Instance = this;
	}

	public void AddCrystals(int amount)
	{
		// Reads the saved total, adds to it and saves it back through SaveData.
		SaveData.Crystals+=amount;
		UIManager.Instance.RefreshCrystalTxt();
	}

	public void SubtractCrystals(int amount)
	{
		SaveData.Crystals-=amount;
		UIManager.Instance.RefreshCrystalTxt();
	}

	public void AddCoins(int amount)
	{
		SaveData.Coins+=amount;
		UIManager.Instance.RefreshCoinsTxt();
	}

	public void SubtractCoins(int amount)
	{
		SaveData.Coins-=amount;
		UIManager.Instance.RefreshCoinsTxt();
	}
}

/*
 * Shows the dressed skin icon and persists the choice; Start restores it from SaveData.
 */
using UnityEngine;
using UnityEngine.UI;

public class Main : MonoBehaviour {

	public static Main Instance;

	public Image currentItemDress;
	public void RefreshCurrentDressIcon(int currentDress)
	{
		SaveData.CurrentDress = currentDress;
		// The default CurrentDress of 33 loads "Skins/head_33".
		currentItemDress.sprite = Resources.Load<Sprite>("Skins/head_"+SaveData.CurrentDress);
	}


	void Awake ()
	{
		Instance = this;

	}

	private void Start()
	{
		RefreshCurrentDressIcon (SaveData.CurrentDress);
	}
	
}

/*
 * Switches the main menu among five panels, with each method enabling exactly one panel and
 * disabling the other four. Also shows the logo only on the first menu start of a run.
 */
using UnityEngine;

public class MenuController : MonoBehaviour
{
	public GameObject mainPanel;
	public GameObject settingPanel;
	public GameObject achievementsPanel;
	public GameObject characterPanel;
	public GameObject levels; 

	/// <summary>
	/// Static, so it keeps its value across scene loads during one run, and once it is true the
	/// logo is not shown again.
	/// </summary>
	public static bool showLogo;
	public GameObject logo;

	void Start ()
	{
		if (showLogo == false)
		{
			logo.SetActive(true);
			showLogo = true;
		}
	}

	void Update ()
	{
		// Keyboard shortcuts: H deletes every PlayerPrefs key, including the per-act counts that
		// LevelController reads. 1 adds 10 crystals.
		if (Input.GetKeyDown(KeyCode.H))
		{
			PlayerPrefs.DeleteAll();
			Debug.Log("Delete All Player Prefs");
		}

		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			ScoresManager.Instance.AddCrystals(10);
		}
	}

	public void ToMainPanel()
	{
		mainPanel.SetActive(true);
		settingPanel.SetActive(false);
		achievementsPanel.SetActive(false);
		characterPanel.SetActive(false);
		levels.SetActive(false);
	}
	public void ToSetting()
	{
		mainPanel.SetActive(false);
		settingPanel.SetActive(true);
		achievementsPanel.SetActive(false);
		characterPanel.SetActive(false);
		levels.SetActive(false);
	}
	public void ToAchievements()
	{
		mainPanel.SetActive(false);
		settingPanel.SetActive(false);
		achievementsPanel.SetActive(true);
		characterPanel.SetActive(false);
		levels.SetActive(false);
	}
	public void ToCharacter()
	{
		mainPanel.SetActive(false);
		settingPanel.SetActive(false);
		achievementsPanel.SetActive(false);
		characterPanel.SetActive(true);
		levels.SetActive(false);
	}
	public void ToLevels()
	{
		mainPanel.SetActive(false);
		settingPanel.SetActive(false);
		achievementsPanel.SetActive(false);
		characterPanel.SetActive(false);
		levels.SetActive(true);
	}
}

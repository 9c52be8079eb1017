/*
 * Hides the first N level buttons, where N is read from PlayerPrefs under actName and is 0 when
 * unset. The array needs at least N entries.
 */
using UnityEngine;

public class LevelController : MonoBehaviour
{
	public GameObject[] levelButtonOff;
	public string actName;

	private int levelChecker;

	void Awake ()
	{
		levelChecker = PlayerPrefs.GetInt(actName);

		for (int i = 0; i < levelChecker; i++)
		{
			levelButtonOff[i].SetActive(false);
		}
	}

	void Start ()
	{
	}

	void Update ()
	{
	}
}

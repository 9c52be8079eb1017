/*
 * When the scene starts, adds one progress step to the first stored achievement.
 */
using UnityEngine;

public class AchievementsTest : MonoBehaviour
{
	AchievemetnsManager achievementsManager;

	void Start ()
	{
		achievementsManager = AchievemetnsManager.Instance;
		Debug.Log("ach");
		achievementsManager.AddProgress(0);
	}
	
	void Update ()
	{
	
	}
}

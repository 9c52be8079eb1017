/*
 * Awake loads achievements from disk and creates one prefab instance per entry under the layout
 * object. AddProgress is the only method here that changes an achievement, and it saves and
 * announces the achievement only when it completes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds one UI entry per stored achievement and advances progress by list index. Instance is null
/// until Awake has run.
/// </summary>
public class AchievemetnsManager : MonoBehaviour 
{
	static AchievemetnsManager instance;

	public static AchievemetnsManager Instance
	{
		get
		{
			return instance;
		}
	}

	public GameObject AchievementPrefab;
	public GameObject AchievementLayout;

	private float height = 0f;

	private AchievementsList achievementsList;

	void Awake ()
	{
		instance = this;

		achievementsList = new AchievementsList();
		achievementsList.LoadAll();
		AddItemsInLayout();
	}

	private void AddItemsInLayout()
	{
		foreach (var item in achievementsList.Items)
		{
			AddItem(item);
		}
	}

	private void AddItem(Achievement item)
	{
		height+=125;

		AchievementUI achievementUI;
		GameObject prefab = GameObject.Instantiate(AchievementPrefab) as GameObject;
		achievementUI = prefab.GetComponent<AchievementUI>();
		prefab.transform.parent = AchievementLayout.transform;
		// Assigning transform.parent keeps the world scale, so the local scale is reset to 1 to
		// fit the layout.
		prefab.transform.localScale = new Vector3(1, 1, 1);
		achievementUI.AchievementImage.texture = item.GetTexture();
		achievementUI.AchievementText.text = item.Text;
	}

	public void AddProgress(int id)
	{
		var achievement = achievementsList.Items[id];
		if( achievement.IsCompleted == true)
			return;

		achievement.Progress++;
		// Example: with MaxProgress 3, Progress goes from 2 to 3, so the entry is marked complete,
		// saved through ReplaceAtIndex and shown. Steps below the maximum are not written to disk
		// here.
		if( achievement.Progress >= achievement.MaxProgress )
		{
			achievement.IsCompleted = true;
			achievementsList.ReplaceAtIndex(id, achievement);

			AchievementNotify.ShowAchievement(achievement);
		}
	}
}

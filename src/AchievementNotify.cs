using UnityEngine;

/// <summary>
/// Shows a completed achievement in the notification view.
/// </summary>
public class AchievementNotify : MonoBehaviour
{
	public static AchievementNotify Instance;

	public AchievementUI notification;

	void Awake ()
	{
		Instance = this;
	}

	public static void ShowAchievement(Achievement achievement)
	{
		Instance.notification.AchievementImage.texture = achievement.GetTexture();
		Instance.notification.AchievementText.text = achievement.Text;
		Instance.notification.gameObject.SetActive(true);
	}
}

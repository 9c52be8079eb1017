/*
 * Holds inspector references to one achievement entry's image, text and panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class AchievementUI : MonoBehaviour 
{
    public RawImage AchievementImage;
    public Text AchievementText;
    public Image AchievementPanel;

    void Start ()
    {
    }
	
}

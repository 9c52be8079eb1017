/*
 * Pages through the credit sprites on each NextSprite call, and hides itself after the last one.
 */
using UnityEngine;
using UnityEngine.UI;

public class Credits : MonoBehaviour {

	public Sprite[] creditsSpites;
    public Image creditsImage;
    int spriteIndex;

    private void OnEnable()
    {
        creditsImage.sprite = creditsSpites[0];
    }

    public void NextSprite()
    {
        Debug.Log(spriteIndex);
        // At the last index the counter is reset to 0 before deactivating, so re-enabling starts
        // again from sprite 0.
        if (spriteIndex == creditsSpites.Length-1)
        {
            spriteIndex = 0;
            gameObject.SetActive(false);
        }
        else
        {
            ++spriteIndex;
            creditsImage.sprite = creditsSpites[spriteIndex];
        }
    }
}

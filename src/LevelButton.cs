/*
 * Level-select button whose sprite and opened flag show a locked, new or opened state. A tap loads
 * the scene named from its act and level numbers.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    public bool opened;
    public Sprite levelNew;
    public Sprite levelLocked;
    public Sprite levelOpened;
	public int lvlNumber;

    Image img;
    Button btn;

    int actNumber;

	/// <summary>
	/// Starts out locked as it wakes; LevelManager's Start runs later and may change the sprite.
	/// </summary>
	void Awake ()
    {
       img = GetComponent<Image>();
       btn = GetComponent<Button>();
       img.sprite = levelLocked;
       btn.onClick.AddListener(Tap);
   	}

    /// <summary>
    /// Tap needs this call first; until then actNumber is 0.
    /// </summary>
    public void Initialize(int act)
    {
        actNumber = act;
    }

    public void LockLevel()
    {
        img.sprite = levelLocked;
        opened =false;
    }

    public void OpenLevel()
    {
        img.sprite = levelOpened;
        opened = true;
    }

    public void NewLevel()
    {
        img.sprite = levelNew;
        opened = true;
    }

    public void Tap()
    {
		if (opened)
        {
            // Act 2, level 3 loads scene "LVL_2_3"; taps on locked buttons do nothing.
            Application.LoadLevel("LVL_" + actNumber + "_" + lvlNumber);
		}
	}
}

/*
 * Drives a level-select button. Start shows it open and clickable when it is the first one or its
 * PlayerPrefs int is above zero, and closed and disabled otherwise. Tapping an open button
 * activates its level panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActButton : MonoBehaviour {

    public bool opened;
    Button btn;
    Image img;
    public Sprite openIcon;
    public Sprite closeIcon;
    public GameObject levelPanel;
    public string playerPrefsName;
    public bool first;
    // Use this for initialization
    void Start()
    {
        img = GetComponent<Image>();
        btn = GetComponent<Button>();
        if (first)
        {
            Open();
        }
        else
        {
            Close();
            // GetInt returns 0 for a missing key, so a button with nothing saved stays closed.
            if (PlayerPrefs.GetInt(playerPrefsName) > 0)
            {
                Open();
            }
        }
        btn.onClick.AddListener(Tap);
    }

    public void Close()
    {
        opened = false;
        img.sprite = closeIcon;
        btn.interactable = false;
    }

    public void Open()
    {
        opened = true;
        img.sprite = openIcon;
        btn.interactable = true;
    }

    public void Tap()
    {
        if (opened)
        {
            levelPanel.SetActive(true);
        }
    }
}

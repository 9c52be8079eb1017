/*
 * Scene UI hub. It opens and closes panels for other scripts, keeps the crystal and coin labels in
 * step with SaveData, and fills the wheel's prize panel. ScoresManager and FortuneWheel reach it
 * through Instance, which is set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIManager : MonoBehaviour
{
    public static UIManager Instance;
    public Text crystalShopTxt;
    public Text crystalWheelText;
    public Text coinsText;
    public Text whichPrizeText;

    public GameObject noBtn;
    public Image prizeIcon;
    public Sprite crystalIcon;
    public GameObject crystalAnswerPanel;
    public GameObject maskAnswerPanel;
    public GameObject whichPrizePanel;
    public GameObject unlockAllSkins;
    public GameObject wheelblockPanel;
    public GameObject toSpinYouNeedCoin;
    public GameObject youHaveNoCoin;
    public GameObject watchVideo;

    public GameObject internetRequiremntPanel;

    /// <summary>
    /// Text shown for the crystal prize; FortuneWheel grants 3 crystals.
    /// </summary>
    string getCrystal = "you get 3 crystal";
    string getMask = "<color=yellow>new mask available</color>\n Do you want to dress this mask?";
    

    void Awake()
    {
        Instance = this;
        // Refreshing in Awake gives the crystal labels correct text before other components' Start
        // runs; Start then refreshes both counters again.
        RefreshCrystalTxt();
    }

    void Start()
    {
        RefreshCrystalTxt();
        RefreshCoinsTxt();

    }

    public void OpenPanel(GameObject panel)
    {
        panel.SetActive(true);
    }

    public void ClosePanel(GameObject panel)
    {
        panel.SetActive(false);
    }

    public void RefreshCrystalTxt()
    {
        crystalShopTxt.text = "X " + SaveData.Crystals;
        crystalWheelText.text = "X " + SaveData.Crystals;
    }

    public void RefreshCoinsTxt()
    {
        coinsText.text = "X " + SaveData.Coins;
    }

    public void ShowPrize(bool isMask)
    {
        // Exactly one of the mask and crystal answer panels is left active, with the matching
        // message text.
        whichPrizePanel.SetActive(true);
       
        if(isMask)
        {
            OpenPanel(maskAnswerPanel);
            ClosePanel(crystalAnswerPanel);
            whichPrizeText.text = getMask;
        }
        else
        {
            ClosePanel(maskAnswerPanel);
            OpenPanel(crystalAnswerPanel);
            whichPrizeText.text = getCrystal;
        }
    }

    public void UnlockAllSkins()
    {
        OpenPanel(unlockAllSkins);
    }
}

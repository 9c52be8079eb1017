/*
 * Runs the in-level panels for win, fail, pause, end of game and advice. Pausing saves the current
 * time scale and sets it to 0. Resuming, replaying and returning to the menu restore the saved
 * value. Start reports the scene name to analytics when that object exists.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameMenu : MonoBehaviour {

    public static GameMenu Instance;
    public GameObject winPanel;
    public GameObject failPanel;
    public GameObject pausePanel;
    public GameObject endLevel;
    public GameObject advices;

    private float tScale;
    public Text crystalsCountTxt;

    void Awake()
    {
        // Each scene's copy overwrites the static reference; it is not kept across loads.
        Instance = this;
        // tScale starts at 0 on a new object, so every scene begins at time scale 1.
        if (tScale <= 0)
            tScale = 1;

        Time.timeScale = tScale;
    }

    void Start()
    {
        Scene currLevelScene = SceneManager.GetActiveScene();
        if (AnalyticManager.Instance)
        {
            AnalyticManager.Instance.LevelChecker(currLevelScene.name);
        }
    }

    // Update is called once per frame
    void Update () {
        // Alpha1 adds 10 crystals to the saved total.
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {
            SaveData.Crystals += 10;
        }
	}

    public void YouWin()
    {
        winPanel.SetActive(true);
    }

    public void YouFail()
    {
        failPanel.SetActive(true);
    }

    public void OnPause()
    {
        if (advices)
            advices.SetActive(false);
        tScale = Time.timeScale;
        Time.timeScale = 0;
        pausePanel.SetActive(true);
        // Shows the saved count as, for example, "X 25".
        crystalsCountTxt.text = "X " + SaveData.Crystals;
    }

    public void BackToGame()
    {
        if (advices)
            advices.SetActive(true);
        Time.timeScale = tScale;
        pausePanel.SetActive(false);
    }

    public void ReplayAtLevel()
    {
        Time.timeScale = tScale;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void ToMainMenu()
    {
        Time.timeScale = tScale;
        SceneManager.LoadScene("Menu");
    }

    public void EndGame()
    {
        endLevel.SetActive(true);
    }
}

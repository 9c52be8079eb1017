/*
 * Keeps one persistent analytics object that forwards game events to AppMetrica, some with a
 * single named parameter. It also measures how long each foreground stretch lasts. The start time
 * is taken at Start and on each resume. On each pause, the elapsed whole seconds are mapped to one
 * of eight interval labels and reported. Only the kept instance reports the main-scene-loaded
 * event.
 */
using System;
using System.Collections;
using UnityEngine;

public class AnalyticManager : MonoBehaviour
{
    public static AnalyticManager Instance;
    /// <summary>
    /// When the current foreground stretch began; reset in Start and on every resume.
    /// </summary>
    DateTime _lastEnter;

    /// <summary>
    /// Labels indexed by ReportSessionTime; their order must match its bucket checks.
    /// </summary>
    readonly string[] _timeIntervals =
            {
                "0",
                "1-9",
                "10-29",
                "30-59",
                "1m-5m",
                "5m-10m",
                "10m-30m",
                ">30m"
            };
            
    void Awake()
    {
        // The first instance is kept across scene loads; a later duplicate destroys its own
        // object.
        if (!Instance)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        Application.runInBackground = false;
        _lastEnter = DateTime.Now;
        // Limits the main-scene-loaded report to the kept instance, so a duplicate being destroyed
        // adds no second event.
        if (Instance == this)
        {
            MainSceneLoaded();
        }
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            long time = DateTime.Now.Ticks - _lastEnter.Ticks;
            // Ticks divided by TicksPerSecond is integer division, so partial seconds are dropped;
            // 9.8 s of ticks reports as 9.
            ReportSessionTime(time / TimeSpan.TicksPerSecond);
        }
        else
        {
            _lastEnter = DateTime.Now;
        }
    }

    /// <summary>
    /// Each range check runs in turn and the ranges do not overlap, so exactly one index is chosen.
    /// Example: 45 s passes only 29 &lt; t &lt;= 60, giving index 3 and "30-59". 120 s gives index
    /// 4, "1m-5m". Zero or a negative value gives "0".
    /// </summary>
    void ReportSessionTime(float timeSec)
    {
        int index = 0;

        if (timeSec <= 0)
            index = 0;

        if (0 < timeSec && timeSec <= 9)
            index = 1;

        if (9 < timeSec && timeSec <= 29)
            index = 2;

        if (29 < timeSec && timeSec <= 60)
            index = 3;

        if (60 < timeSec && timeSec <= 300)
            index = 4;

        if (300 < timeSec && timeSec <= 600)
            index = 5;

        if (600 < timeSec && timeSec <= 1800)
            index = 6;

        if (1800 < timeSec)
            index = 7;

        SessionTime(_timeIntervals[index]);
    }
        

    void SessionTime(string timeInterval)
    {
        var eventParameters = new Hashtable
        {
            {"Time", timeInterval}
        };
        AppMetrica.Instance.ReportEvent("Session time", eventParameters);
    }

    public void PromoClick()
    {
        AppMetrica.Instance.ReportEvent("PromoClick");
    }

    public void PromoClose()
    {
        AppMetrica.Instance.ReportEvent("PromoClose");
    }

    public void RewardRequested()
    {
        AppMetrica.Instance.ReportEvent("RewardRequested");
    }

    public void RewardShown()
    {
        AppMetrica.Instance.ReportEvent("RewardShown");
    }

    /// <summary>
    /// Any sourceType other than 0, 1 or 2 keeps the default "Menu" label.
    /// </summary>
    public void CasesPanelOpened(int sourceType)// 0 - меню, 1 - магазин, 2 - панель статистики
    {
        string sourceStr = "Menu";
        switch (sourceType)
        {
            case 0:
                sourceStr = "Menu";
                break;
            case 1:
                sourceStr = "Shop";
                break;
            case 2:
                sourceStr = "Stats panel";
                break;
        }
        var eventParameters = new Hashtable
        {
            {"Source type", sourceStr}
        };
        AppMetrica.Instance.ReportEvent("Cases panel opened", eventParameters);
    }

    public void LevelChecker(string lvlName)
    {
        var eventParameters = new Hashtable
        {
            {"Levels", lvlName}
        };
        AppMetrica.Instance.ReportEvent("Level", eventParameters);
    }

    public void Masks(int maskID)
    {
        var eventParameters = new Hashtable
        {
            {"Bought masks", maskID}
        };
        AppMetrica.Instance.ReportEvent("Mask", eventParameters);
    }

    public void CaseOpened(string rewardType)
    {
        var eventParameters = new Hashtable
        {
            {"Reward type", rewardType}
        };
        AppMetrica.Instance.ReportEvent("Case opened", eventParameters);
    }

    public void NoInternetShown()
    {
        AppMetrica.Instance.ReportEvent("NoInternet");
    }

    public void RewardedVideoFinishedCallback()
    {
        AppMetrica.Instance.ReportEvent("RewardedVideoFinishedCallback");
    }

    public void LapsCountChosen(int count)
    {
        var eventParameters = new Hashtable
        {
            {"Count", count}
        };
        AppMetrica.Instance.ReportEvent("Laps count", eventParameters);
    }

    public void VkClick()
    {
        AppMetrica.Instance.ReportEvent("VkClick");
    }

    public void SettingsClick()
    {
        AppMetrica.Instance.ReportEvent("SettingsClick");
    }

    public void ScoreSpent(int score)
    {
        var eventParameters = new Hashtable
        {
            {"Count", score}
        };
        AppMetrica.Instance.ReportEvent("ScoreSpent", eventParameters);
    }

    public void MainSceneLoaded()
    {
        AppMetrica.Instance.ReportEvent("Main scene loaded");
    }

    public void OnStart()
    {
        AppMetrica.Instance.ReportEvent("Start");
    }

    public void OnFinish(int place)
    {
        var eventParameters = new Hashtable
        {
            {"Place", place}
        };
        AppMetrica.Instance.ReportEvent("Finish", eventParameters);
    }
    public void OnRescueClick()
    {
        AppMetrica.Instance.ReportEvent("RescueClick");
    }
    public void CamChanged()
    {
        AppMetrica.Instance.ReportEvent("CamChanged");
    }

    public void Pause()
    {
        AppMetrica.Instance.ReportEvent("Pause");
    }
}

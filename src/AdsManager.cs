/*
 * Keeps one ad controller alive across scene loads and shows Unity Ads rewarded videos, reporting
 * each request and result to AnalyticManager. Start initializes the SDK where ads are supported,
 * ShowRewardedVideo opens the "rewardedVideo" placement, and HandleShowResult turns the outcome
 * into analytics events.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour {

    public const int RewardPoints = 500;
    public static AdsManager Instance;


    public string UnityId;
    public bool UnityTestMode;

    void Awake()
    {
        // The first instance becomes the shared one and survives scene loads; any later copy
        // destroys its own object.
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

    // Use this for initialization
    void Start () {
        if (Advertisement.isSupported)
        {
            // In the editor, test mode is forced on whatever the inspector says.
            if (Application.isEditor)
                UnityTestMode = true;
            Advertisement.Initialize(UnityId, UnityTestMode);
        }
    }

    public void ShowRewardedVideo()
    {
        AnalyticManager.Instance.RewardRequested();
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);
    }

    /// <summary>
    /// Finished reports the finished callback and then the shown event, Skipped reports only shown,
    /// and any other result reports nothing.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                AnalyticManager.Instance.RewardedVideoFinishedCallback();
                AnalyticManager.Instance.RewardShown();
                break;

            case ShowResult.Skipped:
                AnalyticManager.Instance.RewardShown();
                break;
        }
    }

    public void onRewardedVideoLoaded()
    {
    }

    public void onRewardedVideoFailedToLoad()
    {
    }

    public void onRewardedVideoShown()
    {
    }

    public void onRewardedVideoFinished(int amount, string name)
    {
    }

    public void onRewardedVideoClosed()
    {
    }
}

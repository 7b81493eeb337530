/*
 * Initializes Unity Ads on Start with the id from ads.instance.GetUnityAdId() and offers calls to
 * show a plain video or the "rewardedVideo" placement; only a rewarded show reporting Finished
 * calls ads.instance.RewardPlayer.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Initialize();
    }

    void Initialize()
    {
        InitializeUnityAds();
    }

    private void InitializeUnityAds()
    {
        Advertisement.Initialize(ads.instance.GetUnityAdId());
    }

    public void ShowUnityRewardedVideoAd()
    {
        var options = new ShowOptions();
        options.resultCallback = OnVideoCompleted;
        Advertisement.Show("rewardedVideo", options);
    }

    public void ShowVideoAd()
    {
        Advertisement.Show();
    }


    void OnVideoCompleted(ShowResult result)
    {
        // Skipped or Failed results give no reward.
        if (result == ShowResult.Finished)
        {
            ads.instance.RewardPlayer();
        }
    }

    public bool isVideoLoaded()
    {

        if (Advertisement.IsReady())
        {
            return true;
        }

        return false;
    }

}

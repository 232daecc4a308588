// Stand-in for the Unity Ads network script: one normal (skippable) video and one rewarded video.
// As that network does, it loads both itself when it starts and loads again after each show;
// showing uses the loaded video up. A rewarded video that is shown runs to its end and reports
// the reward to MyAdsManager.
using UnityEngine;

public class AdsInit_UnityVideo : MonoBehaviour
{
    public static AdsInit_UnityVideo myScript;

    bool normalVideoLoaded;
    bool rewardVideoLoaded;

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        LoadNormalVideo();
        LoadRewardVideo();
    }

    void LoadNormalVideo()
    {
        normalVideoLoaded = true;
        Debug.Log("UNITY ADS : Normal Video Loaded");
    }

    void LoadRewardVideo()
    {
        rewardVideoLoaded = true;
        Debug.Log("UNITY ADS : Reward Video Loaded");
    }

    public bool IsNormalVideoReady()
    {
        Debug.Log("UNITY ADS : IsNormalVideoReady : " + normalVideoLoaded);
        return normalVideoLoaded;
    }

    public bool ShowNormalVideo()
    {
        if (!normalVideoLoaded)
        {
            Debug.Log("UNITY ADS : Normal Video Not Loaded");
            return false;
        }
        normalVideoLoaded = false;
        Debug.Log("UNITY ADS : Normal Video shown");
        LoadNormalVideo();
        return true;
    }

    public bool IsRewardVideoReady()
    {
        Debug.Log("UNITY ADS : IsRewardVideoReady : " + rewardVideoLoaded);
        return rewardVideoLoaded;
    }

    public bool ShowRewardedVideo()
    {
        if (!rewardVideoLoaded)
        {
            Debug.Log("UNITY ADS : Reward Video Not Loaded");
            return false;
        }
        rewardVideoLoaded = false;
        Debug.Log("UNITY ADS : Reward Video shown : watched to the end");
        if (MyAdsManager.myScript)
        {
            MyAdsManager.myScript.RewardVideoSuccess();
        }
        LoadRewardVideo();
        return true;
    }
}

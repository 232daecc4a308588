// Stand-in for the Unity Ads network script: one normal (skippable) video and one rewarded video.
// As that network does, it loads both itself when it starts online and again after each show.
using UnityEngine;

public class AdsInit_UnityVideo : MonoBehaviour
{
    public static AdsInit_UnityVideo myScript;

    readonly AdSlot normalVideo = new AdSlot("UNITY ADS : Normal Video", false);
    readonly AdSlot rewardVideo = new AdSlot("UNITY ADS : Reward Video", true);

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        // Offline it loads nothing.
        if (!MyAdsUtils.Is_NetworkAvail()) return;
        normalVideo.Load();
        rewardVideo.Load();
    }

    public bool IsNormalVideoReady() { return normalVideo.Ready; }
    public bool IsRewardVideoReady() { return rewardVideo.Ready; }

    public bool ShowNormalVideo()
    {
        if (!normalVideo.Show()) return false;
        normalVideo.Load();
        return true;
    }

    public bool ShowRewardedVideo()
    {
        if (!rewardVideo.Show()) return false;
        rewardVideo.Load();
        return true;
    }
}

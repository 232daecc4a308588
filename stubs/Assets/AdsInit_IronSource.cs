// Stand-in for the ironSource ad network script: interstitials and rewarded videos. A request
// loads one interstitial; showing uses it up. Nothing in the game requests an ironSource rewarded
// video, so none is ever loaded.
using UnityEngine;

public class AdsInit_IronSource : MonoBehaviour
{
    public static AdsInit_IronSource myScript;

    readonly AdSlot interstitial = new AdSlot("IRON SOURCE : Interstitial", false);
    readonly AdSlot rewardVideo = new AdSlot("IRON SOURCE : Reward Video", true);

    void Awake()
    {
        myScript = this;
    }

    public void Request_Interstitial() { interstitial.Load(); }
    public bool IsIronInterstitialReady() { return interstitial.Ready; }
    public bool IsInterstitialReady() { return interstitial.Ready; }
    public bool Show_Interestital() { return interstitial.Show(); }
    public bool IsRewardVideoReady() { return rewardVideo.Ready; }
    public bool Show_RewardVideo() { return rewardVideo.Show(); }
}

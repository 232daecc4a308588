// Stand-in for the ironSource ad network script: interstitials and rewarded videos. A request
// loads one interstitial; showing uses it up. Nothing in the game requests an ironSource rewarded
// video, so none is ever loaded. A rewarded video that is shown runs to its end and reports the
// reward to MyAdsManager.
using UnityEngine;

public class AdsInit_IronSource : MonoBehaviour
{
    public static AdsInit_IronSource myScript;

    bool interstitialLoaded;
    bool rewardVideoLoaded;

    void Awake()
    {
        myScript = this;
    }

    public void Request_Interstitial()
    {
        interstitialLoaded = true;
        Debug.Log("IRON SOURCE : Interstitial Requested : Loaded");
    }

    public bool IsIronInterstitialReady()
    {
        Debug.Log("IRON SOURCE : IsIronInterstitialReady : " + interstitialLoaded);
        return interstitialLoaded;
    }

    public bool IsInterstitialReady()
    {
        Debug.Log("IRON SOURCE : IsInterstitialReady : " + interstitialLoaded);
        return interstitialLoaded;
    }

    public bool Show_Interestital()
    {
        if (!interstitialLoaded)
        {
            Debug.Log("IRON SOURCE : Interstitial Not Loaded");
            return false;
        }
        interstitialLoaded = false;
        Debug.Log("IRON SOURCE : Interstitial shown");
        return true;
    }

    public bool IsRewardVideoReady()
    {
        Debug.Log("IRON SOURCE : IsRewardVideoReady : " + rewardVideoLoaded);
        return rewardVideoLoaded;
    }

    public bool Show_RewardVideo()
    {
        if (!rewardVideoLoaded)
        {
            Debug.Log("IRON SOURCE : Reward Video Not Loaded");
            return false;
        }
        rewardVideoLoaded = false;
        Debug.Log("IRON SOURCE : Reward Video shown : watched to the end");
        if (MyAdsManager.myScript)
        {
            MyAdsManager.myScript.RewardVideoSuccess();
        }
        return true;
    }
}

// Stand-in for the AdMob ad network script (Google Mobile Ads): interstitials, rewarded videos
// and banners. A request loads one ad of its kind at once; showing uses it up. A rewarded video
// that is shown runs to its end and reports the reward to MyAdsManager.
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript myScript;

    // The banner on screen, null when there is none.
    public BannerView bannerView;

    bool interstitialLoaded;
    bool rewardVideoLoaded;

    void Awake()
    {
        myScript = this;
    }

    public void RequestInterstitial()
    {
        interstitialLoaded = true;
        Debug.Log("ADMOB : Interstitial Requested : Loaded");
    }

    public bool IsAdmobInterstitialReady()
    {
        Debug.Log("ADMOB : IsAdmobInterstitialReady : " + interstitialLoaded);
        return interstitialLoaded;
    }

    public bool ShowInterstitial()
    {
        if (!interstitialLoaded)
        {
            Debug.Log("ADMOB : Interstitial Not Loaded");
            return false;
        }
        interstitialLoaded = false;
        Debug.Log("ADMOB : Interstitial shown");
        return true;
    }

    public void RequestRewardBasedVideo()
    {
        rewardVideoLoaded = true;
        Debug.Log("ADMOB : Reward Video Requested : Loaded");
    }

    public bool IsRewardVideoReady()
    {
        Debug.Log("ADMOB : IsRewardVideoReady : " + rewardVideoLoaded);
        return rewardVideoLoaded;
    }

    public bool ShowRewardBasedVideo()
    {
        if (!rewardVideoLoaded)
        {
            Debug.Log("ADMOB : Reward Video Not Loaded");
            return false;
        }
        rewardVideoLoaded = false;
        Debug.Log("ADMOB : Reward Video shown : watched to the end");
        if (MyAdsManager.myScript)
        {
            MyAdsManager.myScript.RewardVideoSuccess();
        }
        return true;
    }

    // Puts a banner of that size at that place on screen, replacing any banner there was.
    public void RequestBanner(AdSize _size, AdPosition _position)
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        BannerView view = null;
        view = new BannerView(_size, _position, () =>
        {
            if (bannerView == view)
            {
                bannerView = null;
            }
            Debug.Log("ADMOB : Banner Destroyed");
        });
        bannerView = view;
        Debug.Log("ADMOB : Banner Loaded : " + _size + " : " + _position);
    }
}

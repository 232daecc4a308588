// Stand-in for the AdMob ad network script (Google Mobile Ads): interstitials, rewarded videos
// and banners. A request loads one ad of its kind at once; showing uses it up.
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript myScript;

    // The banner on screen, null when there is none.
    public BannerView bannerView;

    readonly AdSlot interstitial = new AdSlot("ADMOB : Interstitial", false);
    readonly AdSlot rewardVideo = new AdSlot("ADMOB : Reward Video", true);

    void Awake()
    {
        myScript = this;
    }

    public void RequestInterstitial() { interstitial.Load(); }
    public bool IsAdmobInterstitialReady() { return interstitial.Ready; }
    public bool ShowInterstitial() { return interstitial.Show(); }
    public void RequestRewardBasedVideo() { rewardVideo.Load(); }
    public bool IsRewardVideoReady() { return rewardVideo.Ready; }
    public bool ShowRewardBasedVideo() { return rewardVideo.Show(); }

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

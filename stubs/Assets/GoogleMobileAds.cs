// Stand-in for the Google Mobile Ads SDK types (namespace GoogleMobileAds.Api) the game's files
// name: AdRequest and the two event argument types are declarations only (nothing calls them);
// AdSize, AdPosition and BannerView are what MyAdsManager and GoogleMobileAdsDemoScript use.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    // A banner size, known by its name.
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("BANNER");
        public static readonly AdSize MediumRectangle = new AdSize("MEDIUM_RECTANGLE");
        public static readonly AdSize IABBanner = new AdSize("IAB_BANNER");
        public static readonly AdSize Leaderboard = new AdSize("LEADERBOARD");
        public static readonly AdSize SmartBanner = new AdSize("SMART_BANNER");

        readonly string sizeName;

        AdSize(string sizeName)
        {
            this.sizeName = sizeName;
        }

        public override string ToString()
        {
            return sizeName;
        }
    }

    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center,
    }

    // A banner on screen. Destroy takes it off and tells its owner, which forgets it.
    public class BannerView
    {
        readonly Action onDestroy;

        public BannerView(AdSize adSize, AdPosition adPosition, Action onDestroy)
        {
            this.onDestroy = onDestroy;
        }

        public void Destroy()
        {
            if (onDestroy != null)
            {
                onDestroy();
            }
        }
    }
}

/// <summary>
/// Pref keys of the ads jobs, each its own key.
/// </summary>
public class MyAdsGamePrefs
{
    public static string IsNoAds = "IsNoAds";
    public static string IsDiscount50Purchased = "IsDiscount50Purchased";
    public static string IsDiscount75Purchased = "IsDiscount75Purchased";
    public static string IsRate = "IsRate";
    public static string IsShare = "IsShare";
}

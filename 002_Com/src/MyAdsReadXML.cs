/*
 * Loads two XML documents on wake and copies their child elements into fields. The main file fills
 * static flags, delays and the live version, which can be read without an instance. The game file
 * fills instance settings, which other code reads through myScript. Awake takes both links from
 * MyAdsManager.myScript, so that object and its links must be set first. Value fetches each
 * element's trimmed text, StringList splits comma lists and IntList parses them; a missing element
 * or unparsable text throws and stops the read.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// The ads settings of the two XML files that MyAdsManager's MainXMLLink and GameXMLLink point
/// at (a path or an address), read on wake. Lists are comma separated.
/// </summary>
public class MyAdsReadXML : MonoBehaviour
{
    public static MyAdsReadXML myScript;

    // Main XML
    public static bool Is_TurnOffAllAds;
    public static bool Is_NeedBannerAd;
    public static float AdDelay_LC;
    public static float AdDelay_LF;
    public static string LiveVersion;

    // Game XML
    public bool Is_AdRotationInterstital;
    public int[] AdRotaionOrder_Interstitial;
    public int[] AdCanShowPages;
    public bool Is_AdRotationVideo;
    public int[] AdRotaionOrder_RewardVideo;
    public int[] RateLevels;
    public int[] ShareLevels;
    public int RateReward;
    public int ShareReward;
    public bool Is_Discount50;
    public bool Is_Discount75;
    public string Text_Discount50;
    public string Text_Discount75;
    public string[] Promocodes;
    public string[] PromoRewards;

    void Awake()
    {
        myScript = this;
        Read_MainXML(MyAdsManager.myScript.MainXMLLink);
        Read_GameXML(MyAdsManager.myScript.GameXMLLink);
    }

    void Read_MainXML(string _link)
    {
        // XDocument.Load takes a file path or a URI; a missing file or malformed XML throws here,
        // and because the main file is read first, that failure also skips the game file.
        XElement root = XDocument.Load(_link).Root;
        Is_TurnOffAllAds = bool.Parse(Value(root, "TurnOffAllAds"));
        Is_NeedBannerAd = bool.Parse(Value(root, "NeedBannerAd"));
        // InvariantCulture makes "2.5" parse as 2.5 even on devices whose locale writes decimals
        // with a comma.
        AdDelay_LC = float.Parse(Value(root, "AdDelay_LC"), CultureInfo.InvariantCulture);
        AdDelay_LF = float.Parse(Value(root, "AdDelay_LF"), CultureInfo.InvariantCulture);
        LiveVersion = Value(root, "LiveVersion");
        Debug.Log("---- Main XML Read : TurnOffAllAds " + Is_TurnOffAllAds + " LiveVersion " + LiveVersion);
    }

    void Read_GameXML(string _link)
    {
        XElement root = XDocument.Load(_link).Root;
        // Element names can differ from the field spellings; for example, AdRotationInterstitial
        // fills Is_AdRotationInterstital.
        Is_AdRotationInterstital = bool.Parse(Value(root, "AdRotationInterstitial"));
        AdRotaionOrder_Interstitial = IntList(Value(root, "AdRotationOrderInterstitial"));
        AdCanShowPages = IntList(Value(root, "AdCanShowPages"));
        Is_AdRotationVideo = bool.Parse(Value(root, "AdRotationVideo"));
        AdRotaionOrder_RewardVideo = IntList(Value(root, "AdRotationOrderRewardVideo"));
        RateLevels = IntList(Value(root, "RateLevels"));
        ShareLevels = IntList(Value(root, "ShareLevels"));
        RateReward = int.Parse(Value(root, "RateReward"));
        ShareReward = int.Parse(Value(root, "ShareReward"));
        Is_Discount50 = bool.Parse(Value(root, "Discount50"));
        Is_Discount75 = bool.Parse(Value(root, "Discount75"));
        Text_Discount50 = Value(root, "TextDiscount50");
        Text_Discount75 = Value(root, "TextDiscount75");
        Promocodes = StringList(Value(root, "Promocodes"));
        PromoRewards = StringList(Value(root, "PromoRewards"));
        Debug.Log("---- Game XML Read : AdCanShowPages " + string.Join(",", AdCanShowPages));
    }

    /// <summary>
    /// The trimmed text of the root's child element; throws when the element is missing.
    /// </summary>
    string Value(XElement _root, string _name)
    {
        XElement element = _root.Element(_name);
        if (element == null)
        {
            // Fields assigned before the missing element keep their new values, and later ones
            // keep whatever they held before.
            throw new Exception("MyAdsReadXML : missing element " + _name);
        }
        return element.Value.Trim();
    }

    string[] StringList(string _value)
    {
        // Without this check, Split would return one empty part, and IntList's int.Parse would
        // throw on it.
        if (_value == string.Empty)
        {
            return new string[0];
        }
        string[] parts = _value.Split(',');
        for (int i = 0; i < parts.Length; i++)
        {
            // For example, "1, 2 ,3" gives "1", "2" and "3".
            parts[i] = parts[i].Trim();
        }
        return parts;
    }

    int[] IntList(string _value)
    {
        string[] parts = StringList(_value);
        int[] values = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            // An empty item, as in "1,,2", makes int.Parse throw a FormatException.
            values[i] = int.Parse(parts[i]);
        }
        return values;
    }
}

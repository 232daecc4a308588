using UnityEngine;

/// <summary>
/// The daily bonus; a DailyBonusDouble video grants its coins once more.
/// </summary>
public class DailyBonusManager : MonoBehaviour
{
    public static DailyBonusManager myScript;
    /// <summary>
    /// Coins of the daily bonus.
    /// </summary>
    public int DailyBonusCoins;

    void Awake()
    {
        myScript = this;
    }

    public void VideoSuccess2XDailyBonus()
    {
        Debug.Log("---- 2X Daily Bonus : " + DailyBonusCoins);
        MyAdsManager.myScript.Set_Coins(DailyBonusCoins);
    }
}

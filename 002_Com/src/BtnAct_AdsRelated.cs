using UnityEngine;

/// <summary>
/// Button actions of the ads, purchases and reward videos.
/// </summary>
public class BtnAct_AdsRelated : MonoBehaviour
{
    public static BtnAct_AdsRelated myScript;

    void Awake()
    {
        myScript = this;
    }

    /// <summary>
    /// Buys the product at index i of MyAdsManager's product list.
    /// </summary>
    public void BtnAct_CallIAPBuy(int i)
    {
        Debug.Log("---- IAP Buy : " + i);
        IAPManager.myScript.BuyProductID(MyAdsManager.myScript.MyIAPProductIds[i].MyProductId);
    }

    /// <summary>
    /// Starts a reward video; _type is a MyAdsManager.RewardVideoTypes value (1 free coins,
    /// 2 car unlock, 3 revive, 4 double reward, 5 daily bonus double, 6 welcome double).
    /// </summary>
    public void BtnAct_RewardVideo(int _type)
    {
        Debug.Log("---- Reward Video : " + (MyAdsManager.RewardVideoTypes)_type);
        MyAdsManager.myScript.RewardVideoType = (MyAdsManager.RewardVideoTypes)_type;
        MyAdsManager.myScript.ShowRewardVideo();
    }
}

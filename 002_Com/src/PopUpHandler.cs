using UnityEngine;

/// <summary>
/// The ads popups: discount check and the double-reward offers.
/// </summary>
public class PopUpHandler : MonoBehaviour
{
    public static PopUpHandler myScript;
    /// <summary>
    /// The level-complete double-reward popup; its watch button starts a DoubleReward video.
    /// </summary>
    public GameObject PopUp2XLCReward;

    void Awake()
    {
        myScript = this;
    }

    public void Check_Discount()
    {
        MyAdsManager.myScript.CheckFor_Discount50();
    }

    public void PopUp2XLCReward_In()
    {
        Debug.Log("---- PopUp 2X LC Reward In");
        PopUp2XLCReward.SetActive(true);
    }

    public void PopUp2XLCReward_Out()
    {
        PopUp2XLCReward.SetActive(false);
    }

    /// <summary>
    /// Grants the level-complete coin reward once more (level x 200, as InGameUIHandler gives)
    /// and hides the popup.
    /// </summary>
    public void VideoSuccess2XLCReward()
    {
        int _reward = StaticVariables._iSelectedLevel * 200;
        Debug.Log("---- 2X LC Reward : " + _reward);
        MyAdsManager.myScript.Set_Coins(_reward);
        PopUp2XLCReward.SetActive(false);
    }

    /// <summary>
    /// The welcome bonus doubled.
    /// </summary>
    public void DoubleRewardSuccess2XWC()
    {
        MenuHandler._instance.DoubleReward();
    }
}

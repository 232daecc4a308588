/*
 * Shows and hides the rate and share popups by switching their objects on or off; other scripts
 * reach the single instance through myScript, which Awake sets.
 */
using UnityEngine;

/// <summary>
/// The rate and share popups; their buttons call MyAdsManager.Rate_Success / Share_Success.
/// </summary>
public class RateSharePopUpHandler : MonoBehaviour
{
    public static RateSharePopUpHandler myScript;
    public GameObject RatePopUp;
    public GameObject SharePopUp;

    void Awake()
    {
        myScript = this;
    }

    public void Rate_In()
    {
        Debug.Log("---- Rate PopUp In");
        RatePopUp.SetActive(true);
    }

    public void Share_In()
    {
        Debug.Log("---- Share PopUp In");
        SharePopUp.SetActive(true);
    }

    public void Rate_Out()
    {
        RatePopUp.SetActive(false);
    }

    public void Share_Out()
    {
        SharePopUp.SetActive(false);
    }
}

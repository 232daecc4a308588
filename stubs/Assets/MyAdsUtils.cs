// Stand-in for the device utilities script (MyAdsUtils): the network check reads
// Application.internetReachability; sharing writes the share to the log.
using UnityEngine;

public class MyAdsUtils : MonoBehaviour
{
    public static MyAdsUtils myScript;

    void Awake()
    {
        myScript = this;
    }

    public static bool Is_NetworkAvail()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public void shareText(string subject, string text)
    {
        Debug.Log("Share : " + subject + " : " + text);
    }
}

// Stand-in for the in-app billing service (IAPManager): the store's product list with prices,
// and purchases. Billing answers unpaid: a purchase fails and unlocks nothing, unless a test has
// set TestPays, when a product on the list is paid for and MyAdsManager is told.
using UnityEngine;

public class IAPManager : MonoBehaviour
{
    public static IAPManager myScript;

    // Set only by a test's own call: makes purchases of listed products succeed.
    public static bool TestPays;

    // The store's products and their prices, same order.
    public string[] ProductIds = new string[0];
    public string[] Prices = new string[0];

    void Awake()
    {
        myScript = this;
    }

    public string GetPrice(string productId)
    {
        int i = IndexOf(productId);
        if (i < 0 || i >= Prices.Length)
        {
            Debug.Log("IAP : No price for : " + productId);
            return string.Empty;
        }
        return Prices[i];
    }

    public void BuyProductID(string productId)
    {
        if (IndexOf(productId) < 0)
        {
            Debug.Log("IAP : Purchase failed : unknown product : " + productId);
            return;
        }
        if (!TestPays)
        {
            Debug.Log("IAP : Purchase failed : not paid : " + productId);
            return;
        }
        Debug.Log("IAP : Purchase paid : " + productId);
        if (MyAdsManager.myScript)
        {
            MyAdsManager.myScript.IAPPurchaseSuccess(productId);
        }
    }

    int IndexOf(string productId)
    {
        if (ProductIds == null) return -1;
        for (int i = 0; i < ProductIds.Length; i++)
        {
            if (ProductIds[i] == productId) return i;
        }
        return -1;
    }
}

// Stand-in for the ad and billing services (SDKManager, SDKComponent): there is no store or ad network
// here. The store answers unpaid; only a test's own call can set storePays.
using UnityEngine;

// A script that buys through the store; BuySucceeded is the store's paid answer.
public class SDKComponent : MonoBehaviour
{
    public virtual void BuySucceeded()
    {
    }
}

public class SDKManager
{
    private static SDKManager instance = new SDKManager();

    public bool isAdmobInterstitialOpen = true;

    internal bool storePays;

    public static SDKManager Instance() => instance;

    public void BillItem(SDKComponent buyer, string key)
    {
        Debug.Log("Store: " + key + (storePays ? " paid" : " unpaid"));
        if (storePays)
        {
            buyer.BuySucceeded();
        }
    }

    public void CloseAdMobeInterstitialAllTheTime() => isAdmobInterstitialOpen = false;
}

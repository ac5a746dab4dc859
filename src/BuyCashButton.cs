/*
 * Shows a coin pack and bills its key through SDKManager; when the BuySucceeded override runs,
 * AddCoin is added to the user's money and, if removeAd is set, interstitial ads are switched off.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class BuyCashButton : SDKComponent
{
    public string key;
    public int AddCoin;
    public string price; 
    public bool removeAd;
    public Text coinText;
    public Text priceText;
	void Start ()
	{
        coinText.text = AddCoin.ToString();
        priceText.text = price;
	}

    public void ClickBuy()
    {
        SDKManager.Instance().BillItem(this, key);
    }

    public override void BuySucceeded()
    {
        Main.Sington().GetUserData().money += AddCoin;
        MasterAudio.PlaySound("Buy");
        Debug.Log("BuyOK");
        if (removeAd)
        {
            SDKManager.Instance().CloseAdMobeInterstitialAllTheTime();
        }
    }

}

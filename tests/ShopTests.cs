/*
 * These tests cover the coin display, the buy button and the remove-ad button on the level map.
 * The base constructor sets storePays to false and leaves interstitials open, so each test sees a
 * store that refuses payment until it switches payment on.
 */
using eeGames.Widget;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void CoinsRefreshOnUnscaledTimeAndOpenTheShop()
    {
        Load("LevelSelect");
        Main.Sington().GetUserData().money = 50;
        // The text stays empty after 0.3 seconds (15 frames) and shows 50 after 0.6 seconds, even
        // at timeScale 0, so the refresh runs on unscaled time between those points.
        Time.timeScale = 0;
        Seconds(0.3f);
        Assert.Equal("", Get<Text>("CoinsText").text);
        Seconds(0.3f);
        Assert.Equal("50", Get<Text>("CoinsText").text);
        Send("Coins", "OnShop");
        Assert.Equal(new[] { WidgetName.popShopInMenu }, WidgetManager.Instance.shown);
    }

    [Fact]
    public void BuyingPaysCoinsAndRemovesAdsOnlyWhenTheStorePays()
    {
        Load("LevelSelect");
        BuyCashButton buy = Get<BuyCashButton>("BuyCashButton");
        Assert.Equal("1000", buy.coinText.text);
        Assert.Equal("$0.99", buy.priceText.text);
        // With storePays false, the purchase adds no coins and ads stay on.
        Send("BuyCashButton", "ClickBuy");
        Assert.Equal(0, Main.Sington().GetUserData().money);
        Assert.True(SDKManager.Instance().isAdmobInterstitialOpen);
        SDKManager.Instance().storePays = true;
        Send("BuyCashButton", "ClickBuy");
        Assert.Equal(1000, Main.Sington().GetUserData().money);
        Assert.Contains("Sound: Buy", log);
        Assert.False(SDKManager.Instance().isAdmobInterstitialOpen);
    }

    [Fact]
    public void RemoveAdButtonOpensTheShopUnlessAdsAreOff()
    {
        Load("LevelSelect");
        Time.timeScale = 0;
        // While ads are on, the button opens one shop widget and sets timeScale back to 1.
        Send("RemoveAdButton", "OnPointerUp");
        Assert.Equal(1, Time.timeScale);
        Assert.Single(WidgetManager.Instance.shown);
        SDKManager.Instance().CloseAdMobeInterstitialAllTheTime();
        Load("LevelSelect");
        Time.timeScale = 0;
        // Load does not clear shown, so Single here means no second widget was added; with ads
        // off, timeScale stays at 0 and the button is dimmed to red 0.5.
        Send("RemoveAdButton", "OnPointerUp");
        Assert.Equal(0, Time.timeScale);
        Assert.Single(WidgetManager.Instance.shown);
        Assert.Equal(0.5f, Get<Image>("RemoveAdButton").color.r);
    }
}

/*
 * Each test drives the title screen or the level map through GameTest: it loads a scene, sends the
 * messages a button would send, runs frames with Seconds, and then checks which objects exist, the
 * active scene, saved prefs and the printed log. The base constructor wipes PlayerPrefs and the
 * Main singleton, and Load clears the log. Every test therefore starts from defaults, and any user
 * data a test needs, such as nowlevel, is set before Load so the new scene sees it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void TitleScreenShowsCoverAndTogglesSettings()
    {
        Load("Cover");
        Assert.True(Shown("CoverPanel"));
        Assert.True(Shown("LockFreemodeImage"));
        // With fresh prefs, free mode is locked, so only the lock image exists.
        Assert.False(Shown("NormalFreemodeImage"));
        Send("Cover", "OnSetting");
        Assert.True(Shown("SettingPanel"));
        Send("Cover", "OnCloseSetting");
        Assert.False(Shown("SettingPanel"));
        // Opening the panel again after closing it checks that it can be reopened, not just shown
        // once.
        Send("Cover", "OnSetting");
        Assert.True(Shown("SettingPanel"));
    }

    [Fact]
    public void TitleChoicesLoadHelpAndProMode()
    {
        Load("Cover");
        Send("Cover", "OnHelp");
        // 2.1 seconds is 105 frames of 0.02 seconds, enough for the delayed scene change to have
        // happened by the check.
        Seconds(2.1f);
        Assert.Equal("Help", Scene());
        // The flag is set to 1 first, so the check below proves that choosing Pro mode writes it
        // back to 0.
        PlayerPrefs.SetInt("IsFreeMode", 1);
        Load("Cover");
        Send("Cover", "OnProMode");
        Seconds(2.1f);
        Assert.Equal("LevelSelect", Scene());
        Assert.Equal(0, PlayerPrefs.GetInt("IsFreeMode"));
    }

    [Fact]
    public void FreeModeNeedsTheStarsAndTheMapAlsoAFirstVisit()
    {
        Load("Cover");
        Send("Cover", "OnFreeMode");
        // Without enough stars, the free-mode choice stays on the cover and opens a panel instead
        // of loading a scene.
        Seconds(1);
        Assert.Equal("Cover", Scene());
        Assert.True(Shown("FreeModePanel"));
        Send("Cover", "HideFreePanel");
        Assert.False(Shown("FreeModePanel"));
        Load("LevelSelect");
        Assert.True(Shown("LockFreemodeImage"));
        Assert.False(Get<Image>("RedIcon").enabled);
        Assert.Equal("Win stars to open free mode", Get<Text>("TipText").text);

        // Needing zero stars makes free mode count as open: the map then shows the red icon and
        // the open tip, but it keeps the lock image until the first visit below.
        Main.Sington().GetUserData().unlockStarsNumber = 0;
        Load("LevelSelect");
        Assert.True(Shown("LockFreemodeImage"));
        Assert.True(Get<Image>("RedIcon").enabled);
        Assert.Equal("Free mode is open", Get<Text>("TipText").text);
        Load("Cover");
        Assert.True(Shown("NormalFreemodeImage"));
        Assert.False(Shown("LockFreemodeImage"));
        Send("Cover", "OnFreeMode");
        // 0.1 seconds is 5 frames; the log must show the Loading scene passing on the way to
        // Garage.
        Seconds(0.1f);
        Assert.Contains("Scene loaded: Loading", log);
        Assert.Equal("Garage", Scene());
        Assert.Equal(1, PlayerPrefs.GetInt("IsFreeMode"));
        // After that first visit, the lock image and the red icon are both gone.
        Load("LevelSelect");
        Assert.False(Shown("LockFreemodeImage"));
        Assert.False(Get<Image>("RedIcon").enabled);
    }

    [Fact]
    public void LevelMapShowsOneIconPerLevelAndPansToTheCurrentOne()
    {
        // With nowlevel 3, the checks below expect ten icons, level 1 unlocked and level 2 still
        // locked.
        Main.Sington().GetUserData().nowlevel = 3;
        Load("LevelSelect");
        LevelIcon first = Get<LevelIcon>("LevelIcon1");
        LevelIcon second = Get<LevelIcon>("LevelIcon2");
        Assert.True(Shown("LevelIcon10"));
        Assert.False(Shown("LevelIcon11"));
        Assert.Equal("2", second.levelText.text);
        Assert.False(first.lockimage.gameObject.activeSelf);
        Assert.True(second.lockimage.gameObject.activeSelf);
        Assert.Equal("/20", Get<Text>("DestStar").text);
        Assert.Equal("0", Get<Text>("NowStar").text);
        Assert.Equal(0, Get<Image>("StarFill").fillAmount);
        // 1.6 seconds is 80 frames, which gives the map time to pan to x = -400.
        Seconds(1.6f);
        Assert.Equal(-400, Get<RectTransform>("Map").anchoredPosition.x);

        // SetUnLock is called directly with starCount 2, and the first two of the three stars
        // should show.
        first.starCount = 2;
        first.SetUnLock();
        Assert.Equal(new[] { true, true, false }, first.stars.Select(s => s.gameObject.activeSelf));
    }

    [Fact]
    public void LevelMapButtons()
    {
        Load("LevelSelect");
        Send("LevelSelect", "OnCloseTaskPanel");
        Assert.False(Shown("TaskPanel"));
        Send("LevelSelect", "OnShowTipIconClick");
        Assert.True(Shown("FreeModeTip"));
        Send("LevelSelect", "OnHideTipIconClick");
        Assert.False(Shown("FreeModeTip"));
        Send("LevelSelect", "OnPlay");
        Seconds(2.1f);
        Assert.Equal("Garage", Scene());
        Load("LevelSelect");
        Send("LevelSelect", "Back");
        Seconds(2.1f);
        Assert.Equal("Cover", Scene());
    }

    [Fact]
    public void PickingALevelPlaysItOnlyWhenUnlocked()
    {
        Main.Sington().GetUserData().nowlevel = 5;
        Load("LevelSelect");
        // The test expects this click to play the click sound but to leave the scene and nowlevel
        // 5 unchanged.
        Send("LevelIcon2", "OnClick");
        Seconds(0.1f);
        Assert.Contains("Sound: Menu_Click01", log);
        Assert.Equal("LevelSelect", Scene());
        Assert.Equal(5, Main.Sington().GetUserData().nowlevel);
        // Icon 1 is playable: clicking it sets nowlevel to 1, logs the analytics screen and goes
        // through Loading to Garage.
        Send("LevelIcon1", "OnClick");
        Seconds(0.1f);
        Assert.Equal(1, Main.Sington().GetUserData().nowlevel);
        Assert.Contains("Scene loaded: Loading", log);
        Assert.Contains("Analytics screen: PlayLevel:1", log);
        Assert.Equal("Garage", Scene());
    }
}

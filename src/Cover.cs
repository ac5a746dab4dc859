/*
 * Runs the title screen. Awake does the mode setup, and Start tweens the cover in and picks the
 * locked or unlocked free-mode image. The button handlers toggle the settings panel, change scene
 * and record the chosen mode in PlayerPrefs. Free mode loads only when ModeInfo reports it
 * unlocked.
 */
using UnityEngine;

public class Cover : SDKComponent
{
    /// <summary>
    /// Lets OnSetting toggle the Setting panel; OnCloseSetting resets it to false.
    /// </summary>
    bool isSettingOpen = false;

    public GameObject LockFreemodeImage;

    public GameObject nomalFreemodeImage;

	// Use this for initialization
    void Awake ()
    {
        ModeInfo.GetSington().GameStartSet();
	}

    public void CheckFreeModeIsUnlock()
    {
        if (!ModeInfo.GetSington().UnlockFreeMode())
        {
            LockFreemodeImage.SetActive(true);
            nomalFreemodeImage.SetActive(false);
        }
        else
        {
            LockFreemodeImage.SetActive(false);
            nomalFreemodeImage.SetActive(true);
        }
    }


    void Start()
    {
        UITween.ShowTween("Cover");
        CheckFreeModeIsUnlock();
        Main.Sington();
    }

    public void OnSetting()
    {
        if (!isSettingOpen)
        {
            isSettingOpen = true;
            UITween.ShowTween("Setting");
        }
        else
        {
            isSettingOpen = false;
            UITween.HideTween("Setting");
        }
    }

    public void OnCloseSetting()
    {
        isSettingOpen = false;
        UITween.HideTween("Setting");
    }

    public void OnHelp()
    { 
        ChangeScene.StartChange("Help", 2);
    }

    public void OnProMode()
    {
        ChangeScene.StartChange("LevelSelect", 2);
        // Writes 0 under the key held in IsFreeMode, where OnFreeMode writes 1.
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 0);
    }

    public void OnFreeMode()
    {
        if (ModeInfo.GetSington().UnlockFreeMode())
        {
            Loading.LoadScene("Garage", "Loading");
            PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
            PlayerPrefs.SetInt(ModeInfo.GetSington().HaveEnteredFreeMode, 1);
        }
        else
        {
            // While free mode is locked, no scene loads and no preference is written.
            UITween.ShowTween("FreeModePanel");
        }
    }

    public void HideFreePanel()
    {
        UITween.HideTween("FreeModePanel");
    }
	
    
}

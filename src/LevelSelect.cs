/*
 * Builds and drives the level-select screen. Start first sets the free-mode tip and lock
 * indicator. It then gathers every LevelData key, asks maker for one icon per key, and sets each
 * icon's level, stars and lock state from the game data. After that it registers for
 * "FreshTaskText" notifications, scrolls the map to the current level and fills the star progress
 * bar. The icons must exist before FreshMapPosition runs, because it reads them from maker.list.
 */
using UnityEngine;
using DG.Tweening;
using GameDataEditor;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelSelect : MonoBehaviour {

    public LevelListMaker maker;
    public RectTransform mapPanel;

    public Text destStar;
    public Text nowStar;
    public Image fillImage;
    public GameObject LockFreemodeImage;

    public Image redIcon;

    public Text tipText;
    public string[] tipTexts;

    public UITween iconUiTween;
	void Start () 
    {
        FreshModeState();
        CheckFreeModeIsUnlock();
        List<string> listkey = new List<string>();
        List<string> levelkeys = Main.Sington().GetKeysBySchema("LevelData");
        foreach (var item in levelkeys)
        {
            GDELevelDataData level;
            Main.Sington().GetGameData().TryGetCustom(item, out level);
            listkey.Add(item);
        }
        // objs has one entry per key, so objs[i] pairs with listkey[i].
        List<GameObject> objs = maker.MakeList(listkey.Count);
        for (int i = 0; i < objs.Count; i++)
        {
            GDELevelDataData data;
            Main.Sington().GetGameData().TryGetCustom(listkey[i], out data);
            // Drops the key's first five characters and parses the rest as the level number. For
            // example, a key whose characters after the fifth are "12" gives level 12. Anything
            // non-numeric there makes int.Parse throw.
            objs[i].GetComponent<LevelIcon>().level = int.Parse(data.Key.Remove(0, 5));
            objs[i].GetComponent<LevelIcon>().starCount = data.nowStars;
            if (data.isunlcok == false)
            {
                objs[i].GetComponent<LevelIcon>().SetLock();
            }
            else
            {
                objs[i].GetComponent<LevelIcon>().SetUnLock();
            }
        }

        NotificationCenter.DefaultCenter.AddObserver(this, "FreshTaskText");
        FreshMapPosition();
        FreshStarNumber();
	}

    public void CheckFreeModeIsUnlock()
    {
        // The lock image is hidden only when free mode is unlocked and the stored flag equals 1.
        if(ModeInfo.GetSington().UnlockFreeMode())
        {
            if(PlayerPrefs.GetInt(ModeInfo.GetSington().HaveEnteredFreeMode) == 1)
            {
                LockFreemodeImage.SetActive(false);
            }
            else
            {
                 LockFreemodeImage.SetActive(true);
            }

        }
        else
        {
            LockFreemodeImage.SetActive(true);
        }
    }

    public void FreshStarNumber()
    {
        // Both values are floats so the ratio is not cut by integer division. For example, 15 of
        // 30 stars gives a fillAmount of 0.5.
        float nowstarAccount = ModeInfo.GetSington().NowStarNumber();
        float hasToOpen = Main.Sington().GetUserData().unlockStarsNumber;
        destStar.text = "/" + hasToOpen.ToString();
        nowStar.text = nowstarAccount.ToString();
        fillImage.fillAmount = nowstarAccount / hasToOpen;        
    }

    public void Back()
    {
        ChangeScene.StartChange("Cover",2.0f);
    }

    public void OnCloseTaskPanel()
    {
        UITween.HideTween("TaskPanel");
    }

    public void OnPlay()
    {
        ChangeScene.StartChange("Garage",2.0f);        
    }

    public void FreshMapPosition()
    {
        // nowlevel is 1-based, so level 1 maps to list index 0. It must lie between 1 and the icon
        // count. Negating the icon's position moves the panel so that icon sits at the panel's
        // origin: an icon at (300, -200) sends the panel to (-300, 200).
        float MapX =  -maker.list[Main.Sington().GetUserData().nowlevel - 1].GetComponent<RectTransform>().anchoredPosition.x;
        float MapY =  -maker.list[Main.Sington().GetUserData().nowlevel - 1].GetComponent<RectTransform>().anchoredPosition.y;
        mapPanel.DOAnchorPos(new Vector2(MapX, MapY), 1.5f).SetLoops(1, LoopType.Yoyo).OnComplete(FreshMapPositionOver);
    }

    public void FreshMapPositionOver()
    {

    }

    public void OnShowTipIconClick()
    {
        UITween.ShowTween("LevelSceneFreeModeTip");
    }

    public void OnHideTipIconClick()
    {
         UITween.HideTween("LevelSceneFreeModeTip");
    }


    public void FreshModeState()
    {
        if(ModeInfo.GetSington().UnlockFreeMode())
        {
            tipText.text = tipTexts[0];
            // While free mode is unlocked but not yet entered, the red dot and icon tween are
            // shown. Once entered, the dot is hidden and running tweens on iconUiTween are
            // stopped.
            if(PlayerPrefs.GetInt("HaveEnteredFreeMode") == 0)
            {
                redIcon.enabled = true;
                UITween.ShowTween("iconButton");
            }
            else
            {
                redIcon.enabled = false;
                iconUiTween.DOKill();
            }
        }
        else
        {
            redIcon.enabled = false;
            tipText.text = tipTexts[1];
        }
    }

}

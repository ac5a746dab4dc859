/*
 * Builds a scene's objects when it loads: Register hooks Build to sceneLoaded, and Build looks the
 * loaded scene's name up in builders and runs that scene's builder. Each builder makes named
 * objects, adds components and sets the fields that the game scripts read. Point makes a named
 * object under a parent at a local position, Add puts one component on such an object, and Panel
 * wraps Add for UITween panels with a title text. Register must run before the first scene loads,
 * or that scene gets no objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds the scenes the example knows (Cover, LevelSelect, Loading, Level) as the scene would hold
// them, when the engine stand-in loads one: objects, components and the fields set in the inspector.
// Any other scene is only reported.
public static class Scenes
{
    public static void Register()
    {
        // Removing before adding keeps a second Register call from hooking Build twice, which
        // would build every scene's objects twice.
        SceneManager.sceneLoaded -= Build;
        SceneManager.sceneLoaded += Build;
    }

    /// <summary>
    /// The Loading scene needs only the Loading script, whose Start loads the scene that
    /// Loading.LoadScene remembered.
    /// </summary>
    private static Dictionary<string, Action> builders = new Dictionary<string, Action>
    {
        { "Cover", BuildCover },
        { "LevelSelect", BuildLevelSelect },
        { "Loading", () => Add<Loading>("Loading") },
        { "Level", BuildLevel }
    };

    private static void Build(Scene scene)
    {
        Debug.Log("Scene loaded: " + scene.name);
        // A name missing from builders is only logged by the line above; the scene stays empty.
        if (builders.ContainsKey(scene.name))
        {
            builders[scene.name]();
        }
    }

    private static void BuildCover()
    {
        Cover cover = Add<Cover>("Cover");
        cover.LockFreemodeImage = Add<Image>("LockFreemodeImage").gameObject;
        cover.nomalFreemodeImage = Add<Image>("NormalFreemodeImage").gameObject;
        Panel("CoverPanel", "Cover", false, "Bus Parking");
        Panel("SettingPanel", "Setting", false, "Settings");
        Panel("FreeModePanel", "FreeModePanel", false, "Win stars to open free mode");
    }

    private static void BuildLevelSelect()
    {
        LevelSelect select = Add<LevelSelect>("LevelSelect");
        // One object carries both RectTransform and LevelListMaker, so mapPanel, maker and
        // maker.parent all point at the same Map object.
        GameObject map = new GameObject("Map", typeof(RectTransform), typeof(LevelListMaker));
        select.mapPanel = map.GetComponent<RectTransform>();
        select.maker = map.GetComponent<LevelListMaker>();
        select.maker.parent = map.transform;
        select.maker.step = new Vector2(200, 0);
        // The prefab stays inactive under Map. MakeList copies it, names the copies LevelIcon1,
        // LevelIcon2 and so on, places copy i at step * i (the third at (400, 0)), and turns each
        // copy on.
        select.maker.prefab = new GameObject("LevelIcon", typeof(RectTransform));
        select.maker.prefab.transform.SetParent(map.transform);
        select.maker.prefab.SetActive(false);
        LevelIcon icon = select.maker.prefab.AddComponent<LevelIcon>();
        // The text, lock and stars are made under the prefab before MakeList runs, so they are in
        // place before any icon is copied.
        icon.levelText = Add<Text>("LevelText", icon.transform);
        icon.lockimage = Add<Image>("Lock", icon.transform);
        icon.stars = new[] { Add<Image>("Star1", icon.transform), Add<Image>("Star2", icon.transform), Add<Image>("Star3", icon.transform) };
        select.destStar = Add<Text>("DestStar");
        select.nowStar = Add<Text>("NowStar");
        select.fillImage = Add<Image>("StarFill");
        select.LockFreemodeImage = Add<Image>("LockFreemodeImage").gameObject;
        select.redIcon = Add<Image>("RedIcon");
        select.tipText = Add<Text>("TipText");
        select.tipTexts = new[] { "Free mode is open", "Win stars to open free mode" };
        select.iconUiTween = Panel("IconButton", "iconButton", true, "Free mode");
        Panel("TaskPanel", "TaskPanel", true, "Park at every stop");
        Panel("FreeModeTip", "LevelSceneFreeModeTip", false, "Drive anywhere");
        Coins coins = Add<Coins>("Coins");
        coins.text = Add<Text>("CoinsText", coins.transform);
        BuyCashButton buy = Add<BuyCashButton>("BuyCashButton");
        buy.key = "coins_and_no_ads";
        buy.AddCoin = 1000;
        buy.price = "$0.99";
        buy.removeAd = true;
        buy.coinText = Add<Text>("CoinText", buy.transform);
        buy.priceText = Add<Text>("PriceText", buy.transform);
        Add<Image>("RemoveAdButton").gameObject.AddComponent<RemoveAdButton>();
    }

    private static void BuildLevel()
    {
        // BusStop sits at (0, 0, 5), and the six passengers sit under it at local (i, 0, 2), from
        // (1, 0, 2) to (6, 0, 2).
        Transform stop = Point("BusStop", null, new Vector3(0, 0, 5));
        BusParkMission park = Add<BusParkMission>("BusPark", stop);
        park.list = new List<DancePeople>();
        for (int i = 1; i <= 6; i++)
        {
            park.list.Add(Point("People" + i, stop, new Vector3(i, 0, 2)).gameObject.AddComponent<DancePeople>());
        }
        BusRoadInfo station = Add<BusRoadInfo>("Station");
        station.list = new[] { Point("Boarding1", station.transform, new Vector3(0, 0, 4)), Point("Boarding2", station.transform, new Vector3(0, 0, 2)) };
        PeoplePositions positions = Add<PeoplePositions>("PeoplePositions");
        for (int i = 1; i <= 3; i++)
        {
            Point("Spot" + i, positions.transform, new Vector3(i, 0, -3));
        }
        // This runs only after Spot1 to Spot3 are under the PeoplePositions object.
        positions.SearchPositions();

        RoadPoint road = null;
        // Counting down links the chain back to front: Road3 has no next, Road2 points to Road3,
        // Road1 points to Road2, and road ends as Road1. The points sit at (20, 0, 20), (0, 0, 40)
        // and (20, 0, 60).
        for (int i = 3; i >= 1; i--)
        {
            RoadPoint point = Point("Road" + i, null, new Vector3(20 * (i % 2), 0, 20 * i)).gameObject.AddComponent<RoadPoint>();
            point.next = road;
            road = point;
        }
        AICar car = Point("AICar", null, new Vector3(0, 0, -20)).gameObject.AddComponent<AICar>();
        car.gameObject.AddComponent<Rigidbody>();
        // The car starts from Road1, the head of the chain.
        car.point = road;
        Add<StayGlobalVertical>("CarSign", car.transform);

        CarLightsCtrl bus = Add<CarLightsCtrl>("Bus");
        bus.gameObject.AddComponent<Rigidbody>();
        bus.breakLight = new[] { Point("BrakeLight", bus.transform, Vector3.zero).gameObject };
        bus.rightLight = new[] { Point("RightLight", bus.transform, Vector3.zero).gameObject };
        bus.leftLight = new[] { Point("LeftLight", bus.transform, Vector3.zero).gameObject };
        SmoothFollow follow = Add<SmoothFollow>("CameraRig");
        // The camera hangs under AnchorPoint, which hangs under CameraRig.
        Add<Camera>("MainCamera", Point("AnchorPoint", follow.transform, Vector3.zero));
        follow.target = bus.transform;
        follow.updateType = SmoothFollowUpdateType.LateUpdate;
        follow.cameraList.Add(new SmoothFollowData { name = "Far", distance = 10, positionOffset = new Vector3(0, 3, 0) });
        // 1 << 8 is the mask bit for layer 8, which is 256.
        follow.cameraList.Add(new SmoothFollowData { name = "Near", distance = 5, useShake = true, isDetectWall = true, cullLayer = 1 << 8 });
        // The follow data starts from the Far entry, so cameraList needs at least one entry before
        // this line.
        follow.nowFollowData = follow.cameraList[0].Copy();
        Add<CameraTouchCtrl>("OrbitCamera");

        DialogSingle dialog = Add<DialogSingle>("Dialog");
        dialog._inputfield = Add<InputField>("InputField", dialog.transform);
        dialog._inputfield.text = "Next stop: the station";
        dialog.outputText = Add<Text>("DialogText", dialog.transform);
        FreshIgnoreTimeScale.CustomEvent fresh = new FreshIgnoreTimeScale.CustomEvent();
        Text freshText = Add<Text>("FreshText");
        // The lambda captures count, so each call raises it: the first shows "Refreshed 1 times".
        int count = 0;
        fresh.AddListener(() => freshText.text = "Refreshed " + ++count + " times");
        Add<FreshIgnoreTimeScale>("Fresh").freshFuns.Add(fresh);
        Add<GetColorData>("ColorData").nowColor = new Color(1, 0.5f, 0.25f, 1);
        Add<CameraSpcData>("CameraSpcData");
        Panel("OpenBusDoor", "OpenBusDoor", false, "Doors open");
        Panel("OpenBusDoor2", "OpenBusDoor2", true, "Park at the stop");
    }

    public static T Add<T>(string name, Transform parent = null) where T : Component
    {
        // The object sits at zero local position under parent, or at the root when parent is null.
        return Point(name, parent, Vector3.zero).gameObject.AddComponent<T>();
    }

    private static Transform Point(string name, Transform parent, Vector3 localPosition)
    {
        GameObject obj = new GameObject(name);
        // Setting the parent first makes localPosition relative to it; with a null parent it is
        // the world position.
        obj.transform.SetParent(parent);
        obj.transform.localPosition = localPosition;
        return obj.transform;
    }

    // A panel that UITween shows and hides by tweenName, with its title.
    private static UITween Panel(string name, string tweenName, bool shown, string title)
    {
        UITween panel = Add<UITween>(name);
        panel.tweenName = tweenName;
        // A hidden panel can still be found, because UITween.Panels also searches inactive
        // objects.
        panel.gameObject.SetActive(shown);
        // The title is a child of the panel, so it shows and hides with it.
        Add<Text>(name + "Title", panel.transform).text = title;
        return panel;
    }
}

using System;
using System.IO;
using System.Reflection;
using eeGames.Widget;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new game, loads scenes as the example builds them, sends clicks and runs frames;
// what they print is kept in log.
public class GameTest
{
    protected static string log;

    public GameTest()
    {
        typeof(Main).GetField("sington", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        PlayerPrefs.DeleteAll();
        SDKManager.Instance().isAdmobInterstitialOpen = true;
        SDKManager.Instance().storePays = false;
        WidgetManager.Instance.shown.Clear();
        Time.timeScale = 1;
    }

    protected static void Load(string scene)
    {
        Scenes.Register();
        log = "";
        Capture(() => SceneManager.LoadScene(scene));
        Seconds(0.02f);
    }

    protected static void Seconds(float seconds) => Capture(() => Engine.Run((int)Math.Round(seconds / 0.02f), 0.02f));

    protected static void Send(string name, string method, object value = null) => Capture(() => GameObject.Find(name).SendMessage(method, value));

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static string Scene() => SceneManager.GetActiveScene().name;

    private static void Capture(Action action)
    {
        TextWriter output = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        action();
        Console.SetOut(output);
        log += writer;
    }
}

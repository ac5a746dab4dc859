// Stand-in for the Unity engine's player loop, Time, Debug, PlayerPrefs and Screen: the frame loop that
// the engine runs, which a host advances by N frames with Engine.Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Engine
{
    // A coroutine, or an Invoke run as one (invoked names the method).
    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public string invoked;
        public float until;
        public int frame;
    }

    internal static List<GameObject> destroyQueue = new List<GameObject>();
    internal static List<Routine> routines = new List<Routine>();
    private static float fixedTime;
    private static int frame;

    // Each frame: Start for scripts not yet started, FixedUpdate and the Rigidbody moves at each
    // fixedDeltaTime step of scaled time, Update, due Invokes and coroutines, LateUpdate, then the
    // frame's Destroys. Only enabled scripts of objects active in the hierarchy are called.
    public static void Run(int frames, float delta)
    {
        for (int f = 0; f < frames; f++)
        {
            frame++;
            Time.unscaledDeltaTime = delta;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Live(false))
            {
                behaviour.started = true;
                Messages.Call(behaviour, "Start");
            }
            for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
            {
                Time.inFixedStep = true;
                Send("FixedUpdate");
                foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
                {
                    body.transform.position += body.velocity * Time.fixedDeltaTime;
                    body.force = Vector3.zero;
                }
                Time.inFixedStep = false;
            }
            Send("Update");
            foreach (Routine routine in routines.ToList().Where(routines.Contains))
            {
                if (!routine.owner || routine.invoked == null && !routine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                }
                else if (routine.frame < frame && Time.time >= routine.until)
                {
                    Step(routine);
                }
            }
            Send("LateUpdate");
            foreach (GameObject obj in destroyQueue.ToList())
            {
                DestroyNow(obj);
            }
            destroyQueue.Clear();
        }
    }

    private static List<MonoBehaviour> Live(bool started) => Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled && b.started == started).ToList();

    private static void Send(string message)
    {
        foreach (MonoBehaviour behaviour in Live(true))
        {
            if (behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
            {
                Messages.Call(behaviour, message);
            }
        }
    }

    // Runs a coroutine on to its next yield: WaitForSeconds waits that long in scaled time, anything
    // else waits for the next frame.
    internal static void Step(Routine routine)
    {
        routine.frame = frame;
        if (!routine.body.MoveNext())
        {
            routines.Remove(routine);
            return;
        }
        WaitForSeconds wait = routine.body.Current as WaitForSeconds;
        routine.until = wait == null ? 0 : Time.time + wait.seconds;
    }

    internal static void DestroyNow(GameObject gameObject)
    {
        foreach (GameObject g in gameObject.Tree().ToList())
        {
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            GameObject.all.Remove(g);
        }
        gameObject.transform.SetParent(null);
    }
}

public static class Time
{
    internal static bool inFixedStep;

    public static float timeScale = 1;
    public static float unscaledDeltaTime;
    public static float fixedDeltaTime = 0.02f;
    public static float time;

    // The scaled frame time; fixedDeltaTime inside FixedUpdate.
    public static float deltaTime => inFixedStep ? fixedDeltaTime : unscaledDeltaTime * timeScale;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

// Kept in memory for the run.
public static class PlayerPrefs
{
    private static Dictionary<string, int> values = new Dictionary<string, int>();

    public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
    public static void SetInt(string key, int value) => values[key] = value;
    public static void DeleteAll() => values.Clear();
}

public static class Screen
{
    public static int width = 1280;
    public static int height = 720;
}

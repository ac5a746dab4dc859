// Stand-in for the Unity engine, not the engine itself: the object model the scripts call
// (objects, components, messages, Instantiate), written from what they use. The frame loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    public virtual string name { get; set; }

    // A destroyed object counts as null, as in the engine.
    public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;
    public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object other) => base.Equals(other);
    public override int GetHashCode() => base.GetHashCode();

    // Destroys the object and its children at the end of the frame.
    public static void Destroy(GameObject obj) => Engine.destroyQueue.Add(obj);

    public static void DontDestroyOnLoad(Object obj) => (obj as GameObject ?? ((Component)obj).gameObject).kept = true;

    public static T[] FindObjectsOfType<T>(bool includeInactive = false)
    {
        return GameObject.all.Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    // Clones the hierarchy and its components' fields; references into the original hierarchy
    // point at the clone's own objects. Awake runs once the clone is active.
    public static GameObject Instantiate(GameObject original, Transform parent = null)
    {
        Dictionary<Object, Object> map = new Dictionary<Object, Object>();
        GameObject clone = Copy(original, parent, map, true);
        clone.name = original.name + "(Clone)";
        foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
        {
            for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every instance field declared between the component's type and Component is
                    // copied here, private and non-serialized ones too; Unity's Instantiate copies
                    // only serialized fields, so other fields keep their constructor values there.
                    field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                }
            }
        }
        clone.SetActive(original.activeSelf);
        return clone;
    }

    private static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map, bool root)
    {
        GameObject copy = new GameObject(original.name, original.transform.GetType());
        copy.activeSelf = !root && original.activeSelf;
        copy.layer = original.layer;
        copy.transform.SetParent(parent);
        copy.transform.localPosition = original.transform.localPosition;
        copy.transform.localRotation = original.transform.localRotation;
        copy.transform.localScale = original.transform.localScale;
        map[original] = copy;
        map[original.transform] = copy.transform;
        foreach (Component component in original.components.Skip(1))
        {
            map[component] = copy.AddComponent(component.GetType());
        }
        foreach (Transform child in original.transform)
        {
            Copy(child.gameObject, copy.transform, map, false);
        }
        return copy;
    }

    private static object Remap(object value, Dictionary<Object, Object> map)
    {
        if (value is Object obj && map.ContainsKey(obj))
        {
            return map[obj];
        }
        // Only arrays of engine objects get a copy with remapped entries here; a List, or an array
        // of other element types, is shared by clone and original, where Unity gives the clone its
        // own serialized copy.
        if (value is Object[] array)
        {
            Array copy = (Array)array.Clone();
            for (int i = 0; i < copy.Length; i++)
            {
                copy.SetValue(Remap(array[i], map), i);
            }
            return copy;
        }
        return value;
    }
}

public class GameObject : Object
{
    internal static List<GameObject> all = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    internal bool kept;

    public int layer;
    public Transform transform { get; }
    public bool activeSelf { get; internal set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public GameObject(string name = "New Game Object", params Type[] components)
    {
        this.name = name;
        transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
        transform.gameObject = this;
        this.components.Add(transform);
        all.Add(this);
        foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
        {
            AddComponent(type);
        }
    }

    /// <summary>
    /// Only an exact name matches here; Unity's Find also reads a name containing '/' as a path
    /// down the hierarchy.
    /// </summary>
    public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

    // Awake runs at once when the object is active, else when it first becomes active.
    public Component AddComponent(Type type)
    {
        Component component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        SetActive(activeSelf);
        return component;
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T GetComponentInChildren<T>() => Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).FirstOrDefault();

    public void SetActive(bool value)
    {
        // Only Awake is sent here; Unity also sends OnEnable and OnDisable when an object's
        // activity changes.
        activeSelf = value;
        foreach (Component component in Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => c is MonoBehaviour && !c.awoken).ToList())
        {
            component.awoken = true;
            Messages.Call(component, "Awake");
        }
    }

    // Calls the method of that name, private ones too, on every script of this object.
    public void SendMessage(string methodName, object value = null)
    {
        bool received = false;
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
        {
            received |= Messages.Call(behaviour, methodName, value);
        }
        if (!received)
        {
            Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Tree()));
}

public class Component : Object
{
    internal bool awoken;
    internal bool started;

    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public override string name
    {
        get => gameObject.name;
        set => gameObject.name = value;
    }

    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
    public void InvokeRepeating(string methodName, float time, float repeatRate) => Run(Repeat(methodName, time, repeatRate), methodName);
    public void CancelInvoke(string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.invoked == methodName);
    public void StartCoroutine(IEnumerator routine) => Run(routine, null);

    // Runs the routine to its first yield at once; the frame loop goes on with it.
    private void Run(IEnumerator routine, string invoked)
    {
        Engine.Routine started = new Engine.Routine { owner = this, body = routine, invoked = invoked };
        Engine.routines.Add(started);
        Engine.Step(started);
    }

    private IEnumerator Repeat(string methodName, float time, float repeatRate)
    {
        yield return new WaitForSeconds(time);
        do
        {
            Messages.Call(this, methodName);
            yield return new WaitForSeconds(repeatRate);
        }
        while (repeatRate > 0);
    }
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class ContextMenuAttribute : Attribute
{
    public ContextMenuAttribute(string itemName)
    {
    }
}

// Finds and calls a script's method by name, private and inherited ones too, as the engine's messages
// do; a missing argument takes the parameter's default. An exception is logged, and the caller goes on.
internal static class Messages
{
    private static Dictionary<string, MethodInfo> found = new Dictionary<string, MethodInfo>();

    internal static bool Call(object target, string name, object value = null)
    {
        int count = value == null ? 0 : 1;
        string key = target.GetType().FullName + "." + name + count;
        if (!found.ContainsKey(key))
        {
            List<MethodInfo> methods = new List<MethodInfo>();
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                methods.AddRange(type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
            }
            found[key] = methods.OrderBy(m => Math.Abs(m.GetParameters().Length - count)).FirstOrDefault();
        }
        MethodInfo method = found[key];
        if (method == null)
        {
            return false;
        }
        try
        {
            method.Invoke(target, method.GetParameters().Select((p, i) => i == 0 && value != null ? value : p.HasDefaultValue ? p.DefaultValue : null).ToArray());
        }
        catch (Exception e) when (e is TargetInvocationException || e is ArgumentException)
        {
            Debug.Log("Exception in " + name + ": " + (e.InnerException ?? e));
        }
        return true;
    }
}

// Stand-in for the Standard Assets' cross-platform input (UnityStandardAssets.CrossPlatformInput): the
// virtual axes and buttons that a touch control, or a test, sets and the scripts read.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput;

public static class CrossPlatformInputManager
{
    private static Dictionary<string, float> axes = new Dictionary<string, float>();
    private static HashSet<string> buttons = new HashSet<string>();

    public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0;
    public static bool GetButton(string name) => buttons.Contains(name);
    public static void SetAxis(string name, float value) => axes[name] = value;
    public static void SetButtonDown(string name) => buttons.Add(name);
    public static void SetButtonUp(string name) => buttons.Remove(name);
}

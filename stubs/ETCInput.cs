// Stand-in for the touch-joystick asset's input (ETCInput): the axes that its on-screen controls, or
// a test, set and the scripts read.
using System.Collections.Generic;

public static class ETCInput
{
    private static Dictionary<string, float> axes = new Dictionary<string, float>();

    public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
    public static void SetAxis(string axisName, float value) => axes[axisName] = value;
}

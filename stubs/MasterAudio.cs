// Stand-in for the Master Audio asset (DarkTonic.MasterAudio): there is no sound device here, so each
// sound that would play is logged.
using UnityEngine;

namespace DarkTonic.MasterAudio;

public class MasterAudio
{
    public static void PlaySound(string sType) => Debug.Log("Sound: " + sType);
    public static void PlaySound3DAtVector3(string sType, Vector3 sourcePosition) => Debug.Log("Sound: " + sType + " at " + sourcePosition);
}

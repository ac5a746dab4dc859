/*
 * Holds a string array set in the inspector; Awake does nothing.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
public class CameraSpcData : MonoBehaviour
{
    public string[] list;
    void Awake()
    {

    }
}

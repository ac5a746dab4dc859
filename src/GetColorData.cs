/*
 * Context-menu helper that writes nowColor as 0–255 integer channels into colordata, always with
 * alpha 255: (1, 0.5, 0) gives "255,127,0,255".
 */
using UnityEngine;

public class GetColorData : MonoBehaviour
{

    public string colordata;
    public Color nowColor;
    [ContextMenu("获取颜色")]
    public void GetColor()
    {
        colordata = string.Empty;
        colordata +=(int)(nowColor.r * 255)+",";
        colordata += (int)(nowColor.g * 255) + ",";
        colordata += (int)(nowColor.b * 255) + ",";
        colordata += 255;
    }
}

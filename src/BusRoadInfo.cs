using UnityEngine;

/// <summary>
/// 公交车站点脚本
/// 原生功能，勿修改
/// </summary>
public class BusRoadInfo : MonoBehaviour
{
    /// <summary>
    /// 上车点
    /// </summary>
    public Transform[] list;

    /// <summary>
    /// 下车点.
    /// </summary>
    public Transform[] getOffPointList;
	void Start () {
	
	}
}

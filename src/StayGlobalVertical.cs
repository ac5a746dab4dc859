/*
 * Forces a fixed world rotation in every LateUpdate, overriding any parent rotation; the
 * context-menu item stores the current rotation as stayEuler.
 */
using UnityEngine;

public class StayGlobalVertical : MonoBehaviour
{
    public Vector3 stayEuler;

    void Start () {
	
	}
	
	void Update () {
	
	}
    void LateUpdate()
    {
        
        transform.rotation = Quaternion.Euler(stayEuler);
    }
    [ContextMenu("获取StayEuler")]
    void GetStayEuler()
    {

        stayEuler = transform.rotation.eulerAngles;
    }
}

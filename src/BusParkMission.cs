/*
 * Runs a bus-stop boarding sequence. Start removes three or four random passengers. ParkOK reads
 * the BusRoadInfo from the object it is given and hides the bus. It then sends the remaining
 * passengers one at a time, two seconds apart, to WalkToTarget with the stop's boarding points.
 * Update then waits until every passenger is inactive before destroying the bus's parent and
 * posting BusPeopleGoInOver.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 公交车停车脚本
/// 原生功能，不要修改
/// </summary>
public class BusParkMission : MonoBehaviour
{
    /// <summary>
    /// 所有乘客的列表
    /// </summary>
    public List<DancePeople> list;

    /// <summary>
    /// 公交车的站点信息.
    /// </summary>
    public BusRoadInfo info;
    private int nowindex;

    private bool detect;

	void Start ()
    {
	    //随机移除3到4个人
        int num=Random.Range(3,5);
        for (int a = 0; a < num;a++)
        {

            // Integer Random.Range excludes the top, so num is 3 or 4 and any current index can be
            // picked; the list must hold at least num passengers.
            int index=  Random.Range(0, list.Count);
            Destroy(list[index].gameObject);
            list.RemoveAt(index);
        }
        
    }
    private void ParkOK(GameObject obj)
    {
        // Turns on the completion check in Update.
        detect = true;
        info=obj.GetComponent<BusRoadInfo>();
        list[nowindex].WalkToTarget(info.list);
        UITween.ShowTween("OpenBusDoor");
        Invoke("NextPeople",2);
        // Shrinking to zero hides the bus while its invoked boarding chain keeps running on this
        // component.
        transform.localScale = Vector3.zero;
        
    }
    private void NextPeople()
    {
        // Each call boards the next passenger and schedules itself again until the list runs out.
        nowindex++;
        if (nowindex < list.Count)
        {
            list[nowindex].WalkToTarget(info.list);
            Invoke("NextPeople", 2);
        }
    }
	
	void Update ()
    {
        if (!detect)
        {
            return;
        }
        // Any passenger still active keeps the bus waiting another frame.
        for(int a=0;a<list.Count;a++)
        {
            if(list[a].gameObject.activeSelf)
            {
                return;
            }
        }
        Destroy(transform.parent.gameObject);
        UITween.HideTween("OpenBusDoor2");
        NotificationCenter.DefaultCenter.PostNotification(this,"BusPeopleGoInOver");
	}
}

/*
 * Invokes each configured UnityEvent again and again, every freshTimeInterval seconds of real
 * time, through DOTween delayed calls that ignore Time.timeScale, so the events keep firing while
 * the game is paused.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.Events;
public class FreshIgnoreTimeScale : MonoBehaviour
{
    /// <summary>
    /// custom event
    /// </summary>
    [System.Serializable]
	public class CustomEvent : UnityEvent {}

    /// <summary>
    /// 刷新间隔
    /// </summary>
	public float freshTimeInterval = 1f;
    /// <summary>
    /// 事件集合
    /// </summary>
    public List<CustomEvent> freshFuns=new List<CustomEvent>();

	void Start ()
    {
        if (freshFuns.Count > 0)
        {
            foreach (CustomEvent _event in freshFuns)
            {
                
                // The local copy gives each lambda its own event.
                CustomEvent eve = _event;
				fresh(freshTimeInterval, ()=>{ executeEvent(eve);});
            }

        }
    }

	void fresh(float interval, TweenCallback _fun)
    {

		DOVirtual.DelayedCall(interval,()=>{
			// Each delayed call schedules the next one before running the event, forming an
			// endless chain; SetLink ties the chain to this GameObject.
			fresh (interval, _fun);

			_fun();

        },true).SetLink(gameObject);
    }
    void executeEvent(CustomEvent _event)
    {
        _event.Invoke();
    }
}

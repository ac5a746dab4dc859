/*
 * Drives a rigidbody car along a chain of RoadPoint targets: Update eases its heading toward the
 * current point and moves on to point.next within 3 units, while FixedUpdate sets a constant
 * forward speed and presses the car down.
 */
using UnityEngine;

public class AICar : MonoBehaviour
{
    /// <summary>
    /// 目标地点
    /// </summary>
    public RoadPoint point;

    Vector3 oldRotation;
    Vector3 saveangle;
	void Start ()
    {
	    
	}

    void Update()
    {
        if (point == null)
        {
            return;
        }
        // LookAt here only measures the heading to the point; the old rotation is put back so the
        // turn can be eased instead of snapped.
        oldRotation = transform.eulerAngles;
        transform.LookAt(point.transform);
        saveangle = transform.eulerAngles;
        transform.eulerAngles = oldRotation;
        saveangle.x = 0;
        saveangle.z = 0;
        // Pitch and roll are dropped and the turn is capped at 100 degrees per second.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(saveangle), 100 * Time.deltaTime);
        if (Vector3.Distance(transform.position,point.transform.position)<3)
        {
            // When point.next is null, point becomes null and steering stops from the next frame.
            point = point.next;
        }
    }
    void FixedUpdate()
    {

        GetComponent<Rigidbody>().velocity = transform.forward * 10;
       
        GetComponent<Rigidbody>().AddForce(-transform.up * 10000);
    }
}

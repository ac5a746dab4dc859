using System.Collections;
using UnityEngine;

/// <summary>
/// A passenger waiting at the bus stop.
/// </summary>
public class DancePeople : MonoBehaviour
{
    public float walkSpeed = 3;

    /// <summary>
    /// Walks through the points in order; at the last one the passenger gets on and its object goes
    /// inactive.
    /// </summary>
    public void WalkToTarget(Transform[] points)
    {
        StartCoroutine(Walk(points));
    }

    private IEnumerator Walk(Transform[] points)
    {
        foreach (Transform point in points)
        {
            while (Vector3.Distance(transform.position, point.position) > 0)
            {
                transform.position = Vector3.MoveTowards(transform.position, point.position, walkSpeed * Time.deltaTime);
                yield return null;
            }
        }
        Debug.Log(name + " gets on the bus");
        gameObject.SetActive(false);
    }
}

/*
 * Hands out get-in and get-off spots picked at random from pools of child transforms. Each spot
 * handed out moves from its empty list to the matching used list, so it is not given twice. Start
 * hides the markers in both empty pools.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PeoplePositions : MonoBehaviour
{
    public List<Transform> emptyGetInPosition = new List<Transform>();
    public List<Transform> usedGetInPositionList = new List<Transform>();

    public List<Transform> emptyGetOffPosition = new List<Transform>();
    public List<Transform> usedGetOffPositionList = new List<Transform>();
       
    // Use this for initialization
    void Start ()
    {
        for(int i = 0; i < emptyGetInPosition.Count; ++i)
        {
            emptyGetInPosition[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < emptyGetOffPosition.Count; ++i)
        {
            emptyGetOffPosition[i].gameObject.SetActive(false);
        }       
    }

    [ContextMenu("SearchPositions")]
    public void SearchPositions()
    {
        emptyGetInPosition.Clear();
        emptyGetOffPosition.Clear();

        // Each direct child goes into both pools, so one spot can be given once as a get-in and
        // once as a get-off position.
        foreach (Transform p in transform)
        {
            emptyGetInPosition.Add(p);
            emptyGetOffPosition.Add(p);
        }
    }

    public Transform RandomGetInPosition()
    {
        Transform tran = null;

        if (emptyGetInPosition.Count > 0)
        {
            // Random.Range draws from 0 to Count*100-1 and the remainder gives the index. For
            // example, with Count 3 the draw is 0..299 and each index gets 100 of those values, so
            // picks stay uniform.
            tran = emptyGetInPosition[Random.Range(0, 
                emptyGetInPosition.Count * 100) 
                % (emptyGetInPosition.Count)];
            usedGetInPositionList.Add(tran);
            emptyGetInPosition.Remove(tran);
        }

        // Returns null once the pool is empty.
        return tran;
    }

    public Transform RandomGetOffPosition()
    {
        Transform tran = null;

        if (emptyGetOffPosition.Count > 0)
        {
            tran = emptyGetOffPosition[Random.Range(0,
                emptyGetOffPosition.Count * 100)
                % (emptyGetOffPosition.Count)];
            usedGetOffPositionList.Add(tran);
            emptyGetOffPosition.Remove(tran);
        }

        return tran;
    }
}

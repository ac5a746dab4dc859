using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the level icons on the map from one prefab.
/// </summary>
public class LevelListMaker : MonoBehaviour
{
    public GameObject prefab;
    public Transform parent;
    public Vector2 step;
    public List<GameObject> list = new List<GameObject>();

    /// <summary>
    /// Makes count icons under parent, named by their number and each step further along than the last.
    /// </summary>
    public List<GameObject> MakeList(int count)
    {
        for (int i = 0; i < count; i++)
        {
            GameObject obj = Instantiate(prefab, parent);
            obj.name = prefab.name + (i + 1);
            obj.GetComponent<RectTransform>().anchoredPosition = step * i;
            obj.SetActive(true);
            list.Add(obj);
        }
        return list;
    }
}

using UnityEngine;

/// <summary>
/// A point of the road that the AI cars drive through; next is the one after it.
/// </summary>
public class RoadPoint : MonoBehaviour
{
    public RoadPoint next;
}

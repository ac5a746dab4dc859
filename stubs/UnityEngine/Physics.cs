// Stand-in for the Unity engine's physics and camera, written from what the scripts call. There is no
// gravity, ground or collision model: each physics step moves a Rigidbody by velocity × fixedDeltaTime,
// and AddForce is accepted and kept for that step only. Linecast finds axis-aligned BoxColliders.
using System;

namespace UnityEngine;

public class Rigidbody : Component
{
    public Vector3 velocity;
    public Vector3 force;

    public void AddForce(Vector3 added)
    {
        force += added;
    }
}

public class Camera : Behaviour
{
}

// An axis-aligned box of this size, centred on its transform.
public class BoxCollider : Component
{
    public Vector3 size = Vector3.one;
}

public struct LayerMask
{
    public int value;

    public static implicit operator int(LayerMask mask)
    {
        return mask.value;
    }

    public static implicit operator LayerMask(int value)
    {
        return new LayerMask { value = value };
    }
}

public struct RaycastHit
{
    public Vector3 point;
}

public static class Physics
{
    // The nearest hit along the segment on a box whose layer is in the mask.
    public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
    {
        float nearest = float.MaxValue;
        foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
        {
            if ((layerMask & (1 << box.gameObject.layer)) == 0)
            {
                continue;
            }
            Vector3 min = box.transform.position - box.size / 2;
            Vector3 max = box.transform.position + box.size / 2;
            float enter = 0;
            float exit = 1;
            for (int axis = 0; axis < 3; axis++)
            {
                float from = start[axis];
                float along = end[axis] - from;
                if (along == 0)
                {
                    exit = from < min[axis] || from > max[axis] ? -1 : exit;
                    continue;
                }
                float t1 = (min[axis] - from) / along;
                float t2 = (max[axis] - from) / along;
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            if (enter <= exit && enter < nearest)
            {
                nearest = enter;
            }
        }
        hitInfo = new RaycastHit { point = start + (end - start) * nearest };
        return nearest <= 1;
    }
}

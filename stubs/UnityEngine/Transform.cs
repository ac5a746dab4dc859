// Stand-in for the Unity engine's Transform and RectTransform, written from what the scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Transform : Component, IEnumerable
{
    internal List<Transform> children = new List<Transform>();
    private Transform parentTransform;

    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = Vector3.one;

    public Transform parent
    {
        get => parentTransform;
        // This setter and SetParent both keep the local values; in Unity the parent setter and the
        // one-argument SetParent keep the world position instead.
        set => SetParent(value);
    }

    // Keeps the local position, rotation and scale.
    public void SetParent(Transform newParent)
    {
        parentTransform?.children.Remove(this);
        parentTransform = newParent;
        newParent?.children.Add(this);
    }

    public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    public Transform FindChild(string childName) => children.FirstOrDefault(c => c.name == childName);

    public Vector3 position
    {
        get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
        set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
    }

    public Quaternion rotation
    {
        get { return parent == null ? localRotation : parent.rotation * localRotation; }
        set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
    }

    public Vector3 eulerAngles
    {
        get { return rotation.eulerAngles; }
        set { rotation = Quaternion.Euler(value); }
    }

    public Vector3 forward => rotation * new Vector3(0, 0, 1);
    public Vector3 up => rotation * new Vector3(0, 1, 0);

    public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

    public Vector3 TransformPoint(Vector3 point)
    {
        Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, point);
        return parent == null ? local : parent.TransformPoint(local);
    }

    public Vector3 InverseTransformPoint(Vector3 point)
    {
        return Unscale(Quaternion.Inverse(localRotation) * ((parent == null ? point : parent.InverseTransformPoint(point)) - localPosition));
    }

    public Vector3 InverseTransformVector(Vector3 vector)
    {
        return Unscale(Quaternion.Inverse(localRotation) * (parent == null ? vector : parent.InverseTransformVector(vector)));
    }

    private Vector3 Unscale(Vector3 v) => new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
}

// A UI object's transform; anchoredPosition is its local x and y.
public class RectTransform : Transform
{
    public Vector2 anchoredPosition
    {
        get { return localPosition; }
        set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
    }
}

// Stand-in for the Unity engine's math types, written from what the scripts call; System.Numerics
// does the quaternion math. Euler angles turn z, then x, then y, and are read back in 0..360.
using System;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector2
{
    public float x;
    public float y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
}

public struct Vector3
{
    public static readonly Vector3 zero = new Vector3(0, 0, 0);
    public static readonly Vector3 one = new Vector3(1, 1, 1);

    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    /// <summary>
    /// Any index other than 0 or 1 gives z here; Unity's Vector3 indexer throws for an index
    /// outside 0 to 2.
    /// </summary>
    public float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
    public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        float distance = Distance(current, target);
        return distance <= maxDistanceDelta ? target : current + (target - current) / distance * maxDistanceDelta;
    }

    public override string ToString() => "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")";
}

public struct Quaternion
{
    public static readonly Quaternion identity = new Quaternion(N.Quaternion.Identity);

    private N.Quaternion q;

    private Quaternion(N.Quaternion q) => this.q = q;

    public static Quaternion Euler(Vector3 euler)
    {
        return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(euler.y * Mathf.Deg2Rad, euler.x * Mathf.Deg2Rad, euler.z * Mathf.Deg2Rad));
    }

    public Vector3 eulerAngles
    {
        get
        {
            float sinX = Mathf.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1);
            float ey = MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
            float ez = MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
            if (Math.Abs(sinX) > 0.9999f)
            {
                ey = MathF.Atan2(2 * (q.W * q.Y - q.X * q.Z), 1 - 2 * (q.Y * q.Y + q.Z * q.Z));
                ez = 0;
            }
            return new Vector3(Degrees(MathF.Asin(sinX)), Degrees(ey), Degrees(ez));
        }
    }

    private static float Degrees(float radians) => ((radians / Mathf.Deg2Rad) % 360 + 360) % 360;

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.q);
        return new Vector3(r.X, r.Y, r.Z);
    }

    public static Quaternion Inverse(Quaternion q) => new Quaternion(N.Quaternion.Inverse(q.q));
    public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Lerp(a.q, b.q, Mathf.Clamp(t, 0, 1)));

    public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
    {
        float angle = MathF.Acos(Math.Min(Math.Abs(N.Quaternion.Dot(from.q, to.q)), 1)) * 2 / Mathf.Deg2Rad;
        return angle == 0 ? to : new Quaternion(N.Quaternion.Slerp(from.q, to.q, Math.Min(1, maxDegreesDelta / angle)));
    }

    // Looks along forward with the world up kept up.
    public static Quaternion LookRotation(Vector3 forward)
    {
        float length = forward.magnitude;
        return length == 0 ? identity : Euler(new Vector3(-MathF.Asin(forward.y / length) / Mathf.Deg2Rad, MathF.Atan2(forward.x, forward.z) / Mathf.Deg2Rad, 0));
    }
}

public static class Mathf
{
    public const float Deg2Rad = (float)(Math.PI / 180);

    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);

    // Lerps the short way round, through the 360 wrap when that is nearer.
    public static float LerpAngle(float a, float b, float t)
    {
        float delta = ((b - a) % 360 + 360) % 360;
        return a + (delta > 180 ? delta - 360 : delta) * Clamp(t, 0, 1);
    }
}

public struct Color
{
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public static Color grey => new Color(0.5f, 0.5f, 0.5f, 1);
}

public static class Random
{
    private static System.Random random = new System.Random();

    // The max is left out.
    public static int Range(int min, int max) => random.Next(min, max);
    /// <summary>
    /// The max is never returned here, since NextDouble is always below 1; Unity's float Range can
    /// return the max.
    /// </summary>
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

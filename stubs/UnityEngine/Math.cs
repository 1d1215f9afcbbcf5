// Stand-in for the Unity engine: vectors, rotations and Mathf with Unity's meanings (left-handed,
// y up, z forward, angles in degrees).
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x; this.y = y;
        }

        public float magnitude { get { return Mathf.Sqrt(x * x + y * y); } }

        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
    }

    // Kept as its Euler angles: Unity rotates around z, then x, then y.
    public struct Quaternion
    {
        Vector3 euler;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { euler = new Vector3(x, y, z) };
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            Vector3 e = rotation.euler * Mathf.Deg2Rad;
            float x = point.x * MathF.Cos(e.z) - point.y * MathF.Sin(e.z);
            float y = point.x * MathF.Sin(e.z) + point.y * MathF.Cos(e.z);
            float z = point.z;
            float y2 = y * MathF.Cos(e.x) - z * MathF.Sin(e.x);
            z = y * MathF.Sin(e.x) + z * MathF.Cos(e.x);
            return new Vector3(x * MathF.Cos(e.y) + z * MathF.Sin(e.y), y2, z * MathF.Cos(e.y) - x * MathF.Sin(e.y));
        }
    }

    /// <summary>
    /// Rect has no fields here, unlike Unity's, which holds x, y, width and height.
    /// </summary>
    public struct Rect
    {
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180;
        public const float Rad2Deg = 180 / MathF.PI;

        public static float Sqrt(float f) { return MathF.Sqrt(f); }
        public static float Atan2(float y, float x) { return MathF.Atan2(y, x); }
        public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
        public static float Repeat(float t, float length) { return t - MathF.Floor(t / length) * length; }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp(t, 0, 1);
        }

        // The shortest way from current to target, between -180 and 180.
        public static float DeltaAngle(float current, float target)
        {
            float delta = Repeat(target - current, 360);
            return delta > 180 ? delta - 360 : delta;
        }

        public static float LerpAngle(float a, float b, float t)
        {
            return a + DeltaAngle(a, b) * Clamp(t, 0, 1);
        }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }
    }
}

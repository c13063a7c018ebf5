// Stand-in for the game engine (UnityEngine): the math types the scripts use. Vector and rotation
// work is handed on to System.Numerics; rotations keep the engine's Euler order Z, X, Y in degrees.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }

        /// <summary>
        /// Any index other than 0 or 1 gives z in this stub, where the engine's indexer throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal float this[int axis] { get { return axis == 0 ? x : axis == 1 ? y : z; } }
        internal Numerics.Vector3 N { get { return new Numerics.Vector3(x, y, z); } }
        internal static Vector3 From(Numerics.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return From(a.N + b.N); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return From(a.N - b.N); }
        public static Vector3 operator -(Vector3 a) { return From(-a.N); }
        public static Vector3 operator *(Vector3 a, float d) { return From(a.N * d); }
        public static Vector3 operator *(float d, Vector3 a) { return From(a.N * d); }
        public static Vector3 operator /(Vector3 a, float d) { return From(a.N / d); }
        // As in the engine, vectors closer than 1e-5 count as equal.
        public static bool operator ==(Vector3 a, Vector3 b) { return Numerics.Vector3.DistanceSquared(a.N, b.N) < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 v && v.N.Equals(N); }
        public override int GetHashCode() { return N.GetHashCode(); }
        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return From(Numerics.Vector3.Lerp(a.N, b.N, Math.Clamp(t, 0f, 1f)));
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 step = target - current;
            float distance = step.N.Length();
            if (distance <= maxDistanceDelta || distance == 0f)
                return target;
            return current + step / distance * maxDistanceDelta;
        }
    }

    public struct Quaternion
    {
        internal Numerics.Quaternion q;

        private Quaternion(Numerics.Quaternion q)
        {
            this.q = q;
        }

        public static Quaternion identity { get { return new Quaternion(Numerics.Quaternion.Identity); } }

        // Yaw, pitch, roll in System.Numerics turns about Z first, then X, then Y: the engine's order.
        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
        }

        public Vector3 eulerAngles
        {
            get
            {
                float pitch = MathF.Asin(Math.Clamp(2f * (q.W * q.X - q.Y * q.Z), -1f, 1f));
                float yaw = MathF.Atan2(2f * (q.X * q.Z + q.W * q.Y), 1f - 2f * (q.X * q.X + q.Y * q.Y));
                float roll = MathF.Atan2(2f * (q.X * q.Y + q.W * q.Z), 1f - 2f * (q.X * q.X + q.Z * q.Z));
                return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
            }
        }

        private static float Degrees(float radians)
        {
            float degrees = radians / Mathf.Deg2Rad % 360f;
            return degrees < 0f ? degrees + 360f : degrees;
        }

        internal static Quaternion Inverse(Quaternion a) { return new Quaternion(Numerics.Quaternion.Inverse(a.q)); }
        public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
        public static Vector3 operator *(Quaternion a, Vector3 v) { return Vector3.From(Numerics.Vector3.Transform(v.N, a.q)); }
        /// <summary>
        /// Abs makes q and -q equal in this stub; the engine's == compares the plain dot product
        /// and counts them unequal.
        /// </summary>
        public static bool operator ==(Quaternion a, Quaternion b) { return MathF.Abs(Numerics.Quaternion.Dot(a.q, b.q)) > 0.999999f; }
        public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }
        public override bool Equals(object other) { return other is Quaternion r && r.q.Equals(q); }
        public override int GetHashCode() { return q.GetHashCode(); }

        // Turns (0, 0, 1) to the given direction with Y kept up; a zero vector gives identity.
        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward == Vector3.zero)
                return identity;
            float flat = MathF.Sqrt(forward.x * forward.x + forward.z * forward.z);
            return Euler(MathF.Atan2(-forward.y, flat) / Mathf.Deg2Rad, MathF.Atan2(forward.x, forward.z) / Mathf.Deg2Rad, 0);
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(Numerics.Quaternion.Lerp(a.q, b.q, Math.Clamp(t, 0f, 1f)));
        }

        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float angle = 2f * MathF.Acos(Math.Min(MathF.Abs(Numerics.Quaternion.Dot(from.q, to.q)), 1f)) / Mathf.Deg2Rad;
            if (angle == 0f)
                return to;
            return new Quaternion(Numerics.Quaternion.Slerp(from.q, to.q, Math.Min(1f, maxDegreesDelta / angle)));
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color operator +(Color x, Color y) { return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a); }
        public static Color operator -(Color x, Color y) { return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a); }
        public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        internal const float Deg2Rad = MathF.PI / 180f;

        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static float Abs(float f) { return MathF.Abs(f); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
        public static float Floor(float f) { return MathF.Floor(f); }
        public static int CeilToInt(float f) { return (int)MathF.Ceiling(f); }
    }

    public static class Random
    {
        // The maximum is excluded for whole numbers, as in the engine.
        public static int Range(int min, int max) { return max <= min ? min : System.Random.Shared.Next(min, max); }
        /// <summary>
        /// The result never reaches max, since NextDouble stays below 1, whereas the engine's float
        /// Range can return max itself.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)System.Random.Shared.NextDouble() * (max - min); }
    }
}

// Stand-in for the Unity engine's math types (UnityEngine): Vector2, Vector3, Quaternion and Mathf,
// only what the game's scripts and the engine stand-in use. Rotations are computed for real, with
// System.Numerics doing the quaternion math.
using System;
using System.Globalization;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return "(" + Mathf.Format(x) + ", " + Mathf.Format(y) + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public override string ToString() { return "(" + Mathf.Format(x) + ", " + Mathf.Format(y) + ", " + Mathf.Format(z) + ")"; }
        internal Numerics.Vector3 N { get { return new Numerics.Vector3(x, y, z); } }
    }

    /// <summary>Angles in degrees; Euler applies z, then x, then y, as the engine does.</summary>
    public struct Quaternion
    {
        readonly Numerics.Quaternion q;
        Quaternion(Numerics.Quaternion q) { this.q = Numerics.Quaternion.Normalize(q); }

        public static Quaternion identity { get { return new Quaternion(Numerics.Quaternion.Identity); } }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
        }

        public Vector3 eulerAngles
        {
            get
            {
                float x = (float)Math.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1f, 1f));
                float y = (float)Math.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
                float z = (float)Math.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
        }

        static float Degrees(float radians)
        {
            float d = (float)Math.Round(radians / Mathf.Deg2Rad, 3);
            return d < 0 ? d + 360 : d + 0f;
        }

        /// <summary>The rotation whose forward (z) axis points along forward, with y as near up as it can be.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            var f = forward.N;
            if (f == Numerics.Vector3.Zero) return identity;
            f = Numerics.Vector3.Normalize(f);
            var right = Numerics.Vector3.Cross(Numerics.Vector3.UnitY, f);
            right = right == Numerics.Vector3.Zero ? Numerics.Vector3.UnitX : Numerics.Vector3.Normalize(right);
            var up = Numerics.Vector3.Cross(f, right);
            var m = new Numerics.Matrix4x4(right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
            return new Quaternion(Numerics.Quaternion.CreateFromRotationMatrix(m));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(Numerics.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0f, 1f)));
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
        internal static string Format(float f) { return (Math.Round(f, 2) + 0.0).ToString("0.00", CultureInfo.InvariantCulture); }
    }
}

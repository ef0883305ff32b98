// Stand-in for the host API's GTA.Math (v2 and v3 alike): vector maths done for real.
using System;

namespace GTA.Math
{
    /// <summary>
    /// Vector maths on plain floats; V and Of copy a Vector3 to and from GameStandIn's V3 for the
    /// entity wrappers' positions and velocities.
    /// </summary>
    public struct Vector3 : IEquatable<Vector3>
    {
        public float X, Y, Z;
        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
        public static Vector3 Zero => new Vector3();
        public float Length() => (float)System.Math.Sqrt(X * X + Y * Y + Z * Z);
        public float LengthSquared() => X * X + Y * Y + Z * Z;
        public Vector3 Normalized { get { float l = Length(); return l == 0 ? Zero : this / l; } }
        public void Normalize() { this = Normalized; }
        public float DistanceTo(Vector3 o) => (this - o).Length();
        public float DistanceToSquared(Vector3 o) => (this - o).LengthSquared();
        public float DistanceTo2D(Vector3 o) => new Vector3(X - o.X, Y - o.Y, 0).Length();
        public static float Distance(Vector3 a, Vector3 b) => (a - b).Length();
        public static float Dot(Vector3 a, Vector3 b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
        public static Vector3 Normalize(Vector3 v) => v.Normalized;
        /// <summary>
        /// Any index but 0 or 1 gives Z, and there is no setter, whereas the library's indexer
        /// throws ArgumentOutOfRangeException outside 0 to 2.
        /// </summary>
        public float this[int i] => i == 0 ? X : i == 1 ? Y : Z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.X, -a.Y, -a.Z);
        public static Vector3 operator *(Vector3 a, float s) => new Vector3(a.X * s, a.Y * s, a.Z * s);
        public static Vector3 operator /(Vector3 a, float s) => new Vector3(a.X / s, a.Y / s, a.Z / s);
        public static bool operator ==(Vector3 a, Vector3 b) => a.Equals(b);
        public static bool operator !=(Vector3 a, Vector3 b) => !a.Equals(b);
        public bool Equals(Vector3 o) => X == o.X && Y == o.Y && Z == o.Z;
        public override bool Equals(object obj) => obj is Vector3 v && Equals(v);
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() << 2) ^ (Z.GetHashCode() >> 2);
        public override string ToString() => $"X:{X} Y:{Y} Z:{Z}";
        internal GameStandIn.V3 V => new GameStandIn.V3(X, Y, Z);
        internal static Vector3 Of(GameStandIn.V3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    public struct Vector2
    {
        public float X, Y;
        public Vector2(float x, float y) { X = x; Y = y; }
        public float DistanceTo(Vector2 o) => (float)System.Math.Sqrt((X - o.X) * (X - o.X) + (Y - o.Y) * (Y - o.Y));
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.X + b.X, a.Y + b.Y);
        public override string ToString() => $"X:{X} Y:{Y}";
    }

    public struct Vector4
    {
        public float X, Y, Z, W;
        public Vector4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }
        public override string ToString() => $"X:{X} Y:{Y} Z:{Z} W:{W}";
    }
}

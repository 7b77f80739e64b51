// Stand-in for ScriptHookVDotNet v3's GTA.Math: the vector the mod calls, written from its calls.
using System;
using System.Globalization;

namespace GTA.Math
{
	public struct Vector3 : IEquatable<Vector3>
	{
		public float X, Y, Z;

		public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

		public static Vector3 Zero => new Vector3(0f, 0f, 0f);
		public static Vector3 WorldUp => new Vector3(0f, 0f, 1f);
		public static Vector3 WorldEast => new Vector3(1f, 0f, 0f);

		public float Length() => (float)System.Math.Sqrt(X * X + Y * Y + Z * Z);
		public Vector3 Normalized
		{
			get { float l = Length(); return l == 0f ? Zero : new Vector3(X / l, Y / l, Z / l); }
		}
		public float DistanceTo(Vector3 p) => (p - this).Length();
		public float DistanceTo2D(Vector3 p) => (float)System.Math.Sqrt((p.X - X) * (p.X - X) + (p.Y - Y) * (p.Y - Y));
		public float ToHeading() => (float)((System.Math.Atan2(X, -Y) + System.Math.PI) * (180.0 / System.Math.PI));
		/// <summary>A point at the given distance in a random direction on the X/Y plane.</summary>
		public Vector3 Around(float distance)
		{
			double a = Random.NextDouble() * 2 * System.Math.PI;
			return this + new Vector3((float)System.Math.Cos(a) * distance, (float)System.Math.Sin(a) * distance, 0f);
		}

		internal static readonly Random Random = new Random();

		public static float Dot(Vector3 a, Vector3 b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.X, -a.Y, -a.Z);
		public static Vector3 operator *(Vector3 a, float s) => new Vector3(a.X * s, a.Y * s, a.Z * s);
		public static Vector3 operator *(float s, Vector3 a) => a * s;
		public static Vector3 operator /(Vector3 a, float s) => new Vector3(a.X / s, a.Y / s, a.Z / s);
		public static bool operator ==(Vector3 a, Vector3 b) => a.Equals(b);
		public static bool operator !=(Vector3 a, Vector3 b) => !a.Equals(b);
		public bool Equals(Vector3 o) => X == o.X && Y == o.Y && Z == o.Z;
		public override bool Equals(object o) => o is Vector3 v && Equals(v);
		public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() << 2) ^ (Z.GetHashCode() >> 2);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "X:{0:0.###} Y:{1:0.###} Z:{2:0.###}", X, Y, Z);
	}
}

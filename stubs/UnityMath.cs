// Stand-in for the Unity engine's math types (UnityEngine): vectors, rotations and boxes, with
// the rotation work handed on to System.Numerics. Left-handed as in Unity: +z is forward and
// Euler angles turn about z, then x, then y.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		internal N.Vector3 ToNumerics() { return new N.Vector3(x, y, z); }
		internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

		/// <summary>
		/// Prints up to two decimals and drops trailing zeros, as in (1, 0.5, 0); Unity prints a
		/// fixed number of decimals for each component.
		/// </summary>
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Vector4
	{
		public float x, y, z, w;
	}

	public struct Quaternion
	{
		N.Quaternion q;

		Quaternion(N.Quaternion q) { this.q = q; }

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		}

		// Turns +z to the direction, keeping up as up.
		public static Quaternion LookRotation(Vector3 forward)
		{
			var f = N.Vector3.Normalize(forward.ToNumerics());
			return Euler(MathF.Asin(-f.Y) / Mathf.Deg2Rad, MathF.Atan2(f.X, f.Z) / Mathf.Deg2Rad, 0);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));
		}

		public static Quaternion Inverse(Quaternion r) { return new Quaternion(N.Quaternion.Inverse(r.q)); }

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
		public static Vector3 operator *(Quaternion r, Vector3 v) { return Vector3.From(N.Vector3.Transform(v.ToNumerics(), r.q)); }

		// Read back from where forward, right and up point; each angle in 0..360.
		public Vector3 eulerAngles
		{
			get
			{
				var f = this * Vector3.forward;
				var right = this * new Vector3(1, 0, 0);
				var up = this * new Vector3(0, 1, 0);
				return new Vector3(Degrees(MathF.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(MathF.Atan2(f.x, f.z)), Degrees(MathF.Atan2(right.y, up.y)));
			}
		}

		static float Degrees(float radians) { return (radians / Mathf.Deg2Rad % 360 + 360) % 360; }
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

		public bool Contains(Vector3 point)
		{
			return Math.Abs(point.x - center.x) <= size.x / 2 && Math.Abs(point.y - center.y) <= size.y / 2 && Math.Abs(point.z - center.z) <= size.z / 2;
		}

		internal bool Intersects(Bounds other)
		{
			return Math.Abs(other.center.x - center.x) <= (size.x + other.size.x) / 2
				&& Math.Abs(other.center.y - center.y) <= (size.y + other.size.y) / 2
				&& Math.Abs(other.center.z - center.z) <= (size.z + other.size.z) / 2;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180;
		public static float Abs(float f) { return Math.Abs(f); }
	}
}

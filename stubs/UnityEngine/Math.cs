// Stand-in for the Unity engine (not the engine): vectors, rotations and random points, with only
// the members that the scripts in src/ call.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static readonly Vector3 up = new Vector3 (0, 1, 0), down = new Vector3 (0, -1, 0), forward = new Vector3 (0, 0, 1);

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Math.Clamp (t, 0f, 1f);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static readonly Quaternion identity = new Quaternion (0, 0, 0, 1);

		// Unity's order: about z, then x, then y, in degrees.
		public static Quaternion Euler (Vector3 euler) {
			return Axis (new Vector3 (0, 1, 0), euler.y) * Axis (new Vector3 (1, 0, 0), euler.x) * Axis (new Vector3 (0, 0, 1), euler.z);
		}

		static Quaternion Axis (Vector3 axis, float degrees) {
			float s = (float)Math.Sin (degrees * Math.PI / 360);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (degrees * Math.PI / 360));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// The point turned by q.
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z), t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2}, {3:F2})", x, y, z, w);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		/// <summary>
		/// Points are drawn from an unseeded System.Random, so they differ between runs and no seed
		/// can be set, unlike Unity's Random, which takes one through InitState.
		/// </summary>
		public static Vector3 insideUnitSphere {
			get {
				Vector3 p;
				do {
					p = new Vector3 (Next (), Next (), Next ());
				} while (p.x * p.x + p.y * p.y + p.z * p.z > 1);
				return p;
			}
		}

		static float Next () {
			return (float)(random.NextDouble () * 2 - 1);
		}
	}
}

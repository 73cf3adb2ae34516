// Stand-in for the Unity engine (the host, not rebuilt here): Vector3, Quaternion, Mathf and Random.
// The rotation maths is System.Numerics'.
using System;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.n + b.n); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.n - b.n); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.n * d); }
		/// <summary>
		/// Exact comparison in this stub, whereas Unity treats vectors as equal when they differ by
		/// less than 1e-5.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.n == b.n; }
		public static bool operator !=(Vector3 a, Vector3 b) { return a.n != b.n; }
		public override bool Equals(object o) { return o is Vector3 v && v == this; }
		public override int GetHashCode() { return n.GetHashCode(); }
	}

	public struct Quaternion {

		internal N.Quaternion q;

		Quaternion(N.Quaternion q) { this.q = q; }

		const float Deg = MathF.PI / 180f;

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		/// <summary>Turns z, then x, then y, in degrees.</summary>
		internal static Quaternion Euler(Vector3 e) {
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(e.y * Deg, e.x * Deg, e.z * Deg));
		}

		/// <summary>Turns forward (+z) to the direction, keeping up as near world up as it can.</summary>
		internal static Quaternion LookRotation(Vector3 forward) {
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, -forward.n, N.Vector3.UnitY)));
		}

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection) {
			var a = N.Vector3.Normalize(fromDirection.n);
			var b = N.Vector3.Normalize(toDirection.n);
			float w = 1 + N.Vector3.Dot(a, b);
			if (w < 1e-6f) // opposite: half a turn about any axis square to them
				return new Quaternion(new N.Quaternion(N.Vector3.Normalize(N.Vector3.Cross(a, MathF.Abs(a.X) < 0.9f ? N.Vector3.UnitX : N.Vector3.UnitY)), 0));
			return new Quaternion(N.Quaternion.Normalize(new N.Quaternion(N.Vector3.Cross(a, b), w)));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
		public static Vector3 operator *(Quaternion a, Vector3 v) { return new Vector3(N.Vector3.Transform(v.n, a.q)); }
	}

	public static class Mathf {

		public const float Infinity = float.PositiveInfinity;

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public static class Random {

		static readonly System.Random rng = new System.Random();

		/// <summary>max is left out.</summary>
		public static int Range(int min, int max) { return rng.Next(min, max); }

		/// <summary>
		/// NextDouble is below 1, so this stub never returns max, whereas Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}
}

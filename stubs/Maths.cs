// Stand-in for the Unity engine: vectors, quaternions (degrees, Z-X-Y order), Mathf and Random.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float sqrMagnitude => Dot(this, this);
		public static float Distance(Vector3 a, Vector3 b) {
			return MathF.Sqrt((a - b).sqrMagnitude);
		}
		internal static float Dot(Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}
		internal static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		internal static Quaternion identity => new Quaternion(0, 0, 0, 1);
		static Quaternion AngleAxis(float degrees, Vector3 axis) {
			float half = degrees * MathF.PI / 360, sin = MathF.Sin(half);
			return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, MathF.Cos(half));
		}
		/// <summary>
		/// Turns z degrees about z, then x about x, then y about y.
		/// </summary>
		internal static Quaternion Euler(Vector3 angles) {
			return AngleAxis(angles.y, new Vector3(0, 1, 0)) * AngleAxis(angles.x, new Vector3(1, 0, 0)) * AngleAxis(angles.z, Vector3.forward);
		}
		static float Degrees(float radians) {
			return (radians * 180 / MathF.PI + 360) % 360;
		}
		/// <summary>
		/// Read from the rotation matrix of Euler: m12 = -sin x, m02 / m22 = tan y, m10 / m11 = tan z.
		/// </summary>
		internal Vector3 eulerAngles {
			get {
				float m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				return new Vector3(Degrees(MathF.Asin(Math.Clamp(-m12, -1, 1))), Degrees(MathF.Atan2(m02, m22)), Degrees(MathF.Atan2(m10, m11)));
			}
		}
		/// <summary>
		/// Faces forward with no roll, the world's up staying up.
		/// </summary>
		internal static Quaternion LookRotation(Vector3 forward) {
			float level = MathF.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return Euler(new Vector3(Degrees(MathF.Atan2(-forward.y, level)), Degrees(MathF.Atan2(forward.x, forward.z)), 0));
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
	}

	public static class Random {
		/// <summary>
		/// Engine.Clear seeds this with 0, so every run draws the same sequence, unlike Unity,
		/// which seeds its generator differently at each start.
		/// </summary>
		internal static System.Random source;
		/// <summary>
		/// The maximum is excluded.
		/// </summary>
		public static int Range(int min, int max) {
			return source.Next(min, max);
		}
	}
}

// Stand-in for the game engine's (UnityEngine) vector, rotation and colour types, with real maths:
// rotations use System.Numerics, Euler angles follow the engine's order (Z, then X, then Y), in degrees.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public float magnitude { get { return MathF.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp (t, 0f, 1f);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 delta = target - current;
			float distance = delta.magnitude;
			if (distance <= maxDistanceDelta || distance == 0f)
			{
				return target;
			}
			return current + delta / distance * maxDistanceDelta;
		}

		public override string ToString ()
		{
			return string.Format ("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		static N.Quaternion ToNumerics (Quaternion q) { return new N.Quaternion (q.x, q.y, q.z, q.w); }
		static Quaternion FromNumerics (N.Quaternion q) { return new Quaternion (q.X, q.Y, q.Z, q.W); }

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			N.Vector3 n = N.Vector3.Normalize (new N.Vector3 (axis.x, axis.y, axis.z));
			return FromNumerics (N.Quaternion.CreateFromAxisAngle (n, angle * Mathf.Deg2Rad));
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return Euler (euler.x, euler.y, euler.z);
		}

		/// <summary>
		/// Decomposes into the engine's Z, X, Y order, each angle in 0..360.
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				float pitch = MathF.Asin (Math.Clamp (-2f * (y * z - w * x), -1f, 1f));
				float yaw = MathF.Atan2 (2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
				float roll = MathF.Atan2 (2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
				return new Vector3 (Wrap (pitch), Wrap (yaw), Wrap (roll));
			}
		}

		static float Wrap (float radians)
		{
			float degrees = radians * Mathf.Rad2Deg % 360f;
			return degrees < 0f ? degrees + 360f : degrees;
		}

		/// <summary>
		/// Faces forward with the world's up kept up; a zero direction gives the identity.
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			float length = forward.magnitude;
			if (length == 0f)
			{
				return identity;
			}
			float yaw = MathF.Atan2 (forward.x, forward.z) * Mathf.Rad2Deg;
			float pitch = -MathF.Asin (forward.y / length) * Mathf.Rad2Deg;
			return Euler (pitch, yaw, 0f);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			return FromNumerics (N.Quaternion.Slerp (ToNumerics (a), ToNumerics (b), Mathf.Clamp (t, 0f, 1f)));
		}

		public static Quaternion Inverse (Quaternion q)
		{
			return FromNumerics (N.Quaternion.Inverse (ToNumerics (q)));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return FromNumerics (ToNumerics (a) * ToNumerics (b));
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			N.Vector3 r = N.Vector3.Transform (new N.Vector3 (v.x, v.y, v.z), ToNumerics (q));
			return new Vector3 (r.X, r.Y, r.Z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180f;
		public const float Rad2Deg = 180f / MathF.PI;

		public static float Floor (float f) { return MathF.Floor (f); }
		public static int FloorToInt (float f) { return (int)MathF.Floor (f); }
		/// <summary>
		/// Math.Clamp throws ArgumentException when min is greater than max, unlike Unity's
		/// Mathf.Clamp, which returns a value without throwing.
		/// </summary>
		public static float Clamp (float value, float min, float max) { return Math.Clamp (value, min, max); }
	}
}

// A stand-in for the Unity engine: vectors, rotations and Mathf. The rotation math is handed on to
// System.Numerics; angles are in degrees and Euler angles turn about Z, then X, then Y.
using N = System.Numerics;

namespace UnityEngine
{
	/// <summary>
	/// Unity converts implicitly between Vector2 and Vector3; this stub has no such conversion, so
	/// code here builds a Vector3 from x and y by hand.
	/// </summary>
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Vector3 (N.Vector3 v) : this(v.X, v.Y, v.Z)
		{
		}

		public static Vector3 one
		{
			get { return new Vector3(1, 1, 1); }
		}

		internal N.Vector3 numerics
		{
			get { return new N.Vector3(x, y, z); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3(a.numerics + b.numerics);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3(a.numerics - b.numerics);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3(a.numerics * d);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			return N.Vector3.Distance(a.numerics, b.numerics);
		}

		public override string ToString ()
		{
			return $"({x:0.00}, {y:0.00}, {z:0.00})";
		}
	}

	public struct Quaternion
	{
		N.Quaternion q;

		Quaternion (N.Quaternion q)
		{
			this.q = q;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(N.Quaternion.Identity); }
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		}

		// Each angle in [0, 360).
		public Vector3 eulerAngles
		{
			get
			{
				float x = System.MathF.Asin(System.Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
				float y = System.MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				float z = System.MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3(Degrees(x), Degrees(y), Degrees(z));
			}
			set { this = Euler(value.x, value.y, value.z); }
		}

		static float Degrees (float radians)
		{
			float degrees = radians / Mathf.Deg2Rad % 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion(a.q * b.q);
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point)
		{
			return new Vector3(N.Vector3.Transform(point.numerics, rotation.q));
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = System.MathF.PI / 180;
		public const float Rad2Deg = 180 / System.MathF.PI;

		public static float Abs (float f)
		{
			return System.Math.Abs(f);
		}

		public static float Atan2 (float y, float x)
		{
			return System.MathF.Atan2(y, x);
		}
	}
}

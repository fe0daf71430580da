// Stand-in for the engine: vectors, rotations and the small maths the scripts use.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z)
		{
		}

		internal N.Vector3 Numerics
		{
			get { return new N.Vector3(x, y, z); }
		}

		public float magnitude
		{
			get { return Numerics.Length(); }
		}

		public Vector3 normalized
		{
			get { return magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3(0, 0, 0); }
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator -(Vector3 a)
		{
			return new Vector3(-a.x, -a.y, -a.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion
	{
		const float radians = (float)(System.Math.PI / 180);
		public float x, y, z, w;

		internal Quaternion(N.Quaternion q)
		{
			x = q.X;
			y = q.Y;
			z = q.Z;
			w = q.W;
		}

		internal N.Quaternion Numerics
		{
			get { return new N.Quaternion(x, y, z, w); }
		}

		public static Quaternion identity
		{
			get { return new Quaternion(N.Quaternion.Identity); }
		}

		/// <summary>
		/// Turns z degrees about Z, then x about X, then y about Y.
		/// </summary>
		public static Quaternion Euler(Vector3 euler)
		{
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(euler.y * radians, euler.x * radians, euler.z * radians));
		}

		/// <summary>
		/// AngleAxis, Inverse and LookRotation are internal here, so scripts cannot call them,
		/// while Unity makes them public; LookRotation also takes no up vector, keeping world Y.
		/// </summary>
		internal static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.Numerics), angle * radians));
		}

		internal static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(N.Quaternion.Inverse(q.Numerics));
		}

		/// <summary>
		/// The rotation whose forward is the given direction, keeping up toward world Y.
		/// </summary>
		internal static Quaternion LookRotation(Vector3 forward)
		{
			N.Vector3 f = N.Vector3.Normalize(forward.Numerics);
			N.Vector3 right = N.Vector3.Cross(N.Vector3.UnitY, f);
			right = right.LengthSquared() < 1e-8f ? N.Vector3.UnitX : N.Vector3.Normalize(right);
			N.Vector3 up = N.Vector3.Cross(f, right);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
				right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.Numerics * b.Numerics);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			return new Vector3(N.Vector3.Transform(v.Numerics, q.Numerics));
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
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

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color blue { get { return new Color(0, 0, 1, 1); } }
		public static Color cyan { get { return new Color(0, 1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f)
		{
			return (int)System.Math.Floor(f);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// A whole number from min up to, but not including, max.
		/// </summary>
		public static int Range(int min, int max)
		{
			// System.Random.Next throws when min exceeds max, whereas Unity's int Range does not
			// throw then.
			return random.Next(min, max);
		}
	}
}

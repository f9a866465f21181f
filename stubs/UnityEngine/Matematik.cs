// Stand-in for the Unity engine (UnityEngine): vectors, rotations, Mathf, Random and Color, only
// what the game's scripts and the host call. Not the engine; System.Numerics does the maths.
using SN = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		internal static Vector3 up { get { return new Vector3(0, 1, 0); } }

		/// <summary>
		/// Any index other than 0 or 1 gives z in this stub, while Unity throws
		/// IndexOutOfRangeException for an index outside 0 to 2.
		/// </summary>
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		internal float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float s) { return new Vector3(a.x * s, a.y * s, a.z * s); }
		public static Vector3 operator /(Vector3 a, float s) { return new Vector3(a.x / s, a.y / s, a.z / s); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards(Vector3 simdi, Vector3 hedef, float adim)
		{
			Vector3 fark = hedef - simdi;
			float m = fark.magnitude;
			if (m <= adim || m == 0) return hedef;
			return simdi + fark / m * adim;
		}

		internal SN.Vector3 Nv { get { return new SN.Vector3(x, y, z); } }
		internal static Vector3 From(SN.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Quaternion
	{
		internal SN.Quaternion q;

		Quaternion(SN.Quaternion q) { this.q = q; }

		public static Quaternion identity { get { return new Quaternion(SN.Quaternion.Identity); } }

		const float Derece = (float)(System.Math.PI / 180);

		/// <summary>The engine's order: z first, then x, then y.</summary>
		public static Quaternion Euler(Vector3 e)
		{
			return new Quaternion(SN.Quaternion.CreateFromAxisAngle(SN.Vector3.UnitY, e.y * Derece)
				* SN.Quaternion.CreateFromAxisAngle(SN.Vector3.UnitX, e.x * Derece)
				* SN.Quaternion.CreateFromAxisAngle(SN.Vector3.UnitZ, e.z * Derece));
		}

		public static Quaternion LookRotation(Vector3 ileri)
		{
			float m = ileri.magnitude;
			if (m < 1e-6f) return identity;
			float xAci = (float)System.Math.Asin(-ileri.y / m) / Derece;
			float yAci = (float)System.Math.Atan2(ileri.x, ileri.z) / Derece;
			return Euler(new Vector3(xAci, yAci, 0));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(SN.Quaternion.Normalize(SN.Quaternion.Slerp(a.q, b.q, System.Math.Clamp(t, 0f, 1f))));
		}

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * Vector3.up;
				float xAci = (float)System.Math.Asin(System.Math.Clamp(-f.y, -1f, 1f));
				float yAci = (float)System.Math.Atan2(f.x, f.z);
				float zAci = (float)System.Math.Atan2(r.y, u.y);
				return new Vector3(Aci(xAci), Aci(yAci), Aci(zAci));
			}
		}

		static float Aci(float radyan)
		{
			float d = radyan / Derece % 360f;
			return d < 0 ? d + 360f : d;
		}

		internal Quaternion Ters { get { return new Quaternion(SN.Quaternion.Inverse(q)); } }

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
		public static Vector3 operator *(Quaternion a, Vector3 v) { return Vector3.From(SN.Vector3.Transform(v.Nv, a.q)); }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return System.Math.Abs(f); }
		public static float Clamp(float f, float min, float max) { return f < min ? min : f > max ? max : f; }
		public static int Max(int a, int b) { return System.Math.Max(a, b); }
	}

	public static class Random
	{
		static System.Random uretec = new System.Random();

		public static void InitState(int tohum) { uretec = new System.Random(tohum); }

		/// <summary>The upper bound is excluded, and min is returned when the range is empty.</summary>
		public static int Range(int min, int max) { return max <= min ? min : uretec.Next(min, max); }

		/// <summary>
		/// NextDouble stays below 1, so max itself is never returned here, while Unity's float
		/// Range includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)uretec.NextDouble() * (max - min); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:0.0}, {1:0.0}, {2:0.0}, {3:0.0})", r, g, b, a); }
	}
}

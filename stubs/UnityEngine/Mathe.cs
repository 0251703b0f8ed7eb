// Stand-in for the Unity engine: vectors, quaternions (Unity's Euler order Z, X, Y), Rect, Color,
// Mathf and Random.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>Approximate, as in Unity.</summary>
		public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && x == v.x && y == v.y && z == v.z; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		/// <summary>Rotates about z, then x, then y (degrees).</summary>
		public static Quaternion Euler(Vector3 euler)
		{
			double hx = euler.x * Math.PI / 360, hy = euler.y * Math.PI / 360, hz = euler.z * Math.PI / 360;
			Quaternion qx = new Quaternion((float)Math.Sin(hx), 0f, 0f, (float)Math.Cos(hx));
			Quaternion qy = new Quaternion(0f, (float)Math.Sin(hy), 0f, (float)Math.Cos(hy));
			Quaternion qz = new Quaternion(0f, 0f, (float)Math.Sin(hz), (float)Math.Cos(hz));
			return qy * qx * qz;
		}
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		/// <summary>Unit length; a zero quaternion becomes the identity.</summary>
		internal Quaternion Normiert()
		{
			double l = Math.Sqrt(x * x + y * y + z * z + w * w);
			return l < 1e-6 ? identity : new Quaternion((float)(x / l), (float)(y / l), (float)(z / l), (float)(w / l));
		}

		/// <summary>Angles in 0..360, as Unity gives them.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				double m12 = 2.0 * (y * z - w * x), ex, ey, ez;
				ex = Math.Asin(Math.Max(-1.0, Math.Min(1.0, -m12)));
				if (Math.Cos(ex) > 1e-3)
				{
					ey = Math.Atan2(2.0 * (x * z + w * y), 1.0 - 2.0 * (x * x + y * y));
					ez = Math.Atan2(2.0 * (x * y + w * z), 1.0 - 2.0 * (x * x + z * z));
				}
				else
				{
					ey = Math.Atan2(-2.0 * (x * z - w * y), 1.0 - 2.0 * (y * y + z * z));
					ez = 0;
				}
				return new Vector3(Grad(ex), Grad(ey), Grad(ez));
			}
		}
		static float Grad(double rad) { double g = rad * 180.0 / Math.PI % 360.0; if (g < 0) { g += 360.0; } return (float)(g >= 359.99999 ? 0 : g); }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float x2 = q.x * 2f, y2 = q.y * 2f, z2 = q.z * 2f;
			float xx = q.x * x2, yy = q.y * y2, zz = q.z * z2, xy = q.x * y2, xz = q.x * z2, yz = q.y * z2;
			float wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
			return new Vector3(
				(1f - (yy + zz)) * v.x + (xy - wz) * v.y + (xz + wy) * v.z,
				(xy + wz) * v.x + (1f - (xx + zz)) * v.y + (yz - wx) * v.z,
				(xz - wy) * v.x + (yz + wx) * v.y + (1f - (xx + yy)) * v.z);
		}
	}

	/// <summary>Setting xMin or yMin keeps xMax or yMax, as in Unity.</summary>
	public struct Rect
	{
		float rx, ry, rw, rh;
		public Rect(float x, float y, float width, float height) { rx = x; ry = y; rw = width; rh = height; }
		public float x { get { return rx; } set { rx = value; } }
		public float y { get { return ry; } set { ry = value; } }
		public float width { get { return rw; } set { rw = value; } }
		public float height { get { return rh; } set { rh = value; } }
		public float xMin { get { return rx; } set { float max = xMax; rx = value; rw = max - rx; } }
		public float yMin { get { return ry; } set { float max = yMax; ry = value; rh = max - ry; } }
		public float xMax { get { return rx + rw; } set { rw = value - rx; } }
		public float yMax { get { return ry + rh; } set { rh = value - ry; } }
		public Vector2 center { get { return new Vector2(rx + rw / 2f, ry + rh / 2f); } }
		public bool Contains(Vector2 point) { return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax; }
		public static bool operator ==(Rect a, Rect b) { return a.rx == b.rx && a.ry == b.ry && a.rw == b.rw && a.rh == b.rh; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object o) { return o is Rect r && this == r; }
		public override int GetHashCode() { return rx.GetHashCode() ^ (rw.GetHashCode() << 2) ^ (ry.GetHashCode() >> 2) ^ (rh.GetHashCode() >> 1); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", rx, ry, rw, rh); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		/// <summary>Halves go to the even number, as in Unity.</summary>
		public static float Round(float f) { return (float)Math.Round(f); }
	}

	public static class Random
	{
		static System.Random zufall = new System.Random();
		/// <summary>
		/// For a given seed this gives other numbers than Unity, whose Random uses its own Xorshift
		/// generator rather than System.Random.
		/// </summary>
		public static void InitState(int seed) { zufall = new System.Random(seed); }
		/// <summary>From min up to, but not including, max.</summary>
		public static int Range(int min, int max) { return min < max ? zufall.Next(min, max) : min; }
		/// <summary>From min to max, both included.</summary>
		public static float Range(float min, float max) { return min + (float)zufall.NextDouble() * (max - min); }
	}
}

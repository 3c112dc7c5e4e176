// Stand-in for the Unity engine (UnityEngine.dll): the value types and enums the scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp (t, 0, 1);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		/// <summary>
		/// Prints each float in its default form, such as (1, 2.5, 0), whereas Unity formats each
		/// with a fixed count of decimals.
		/// </summary>
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	/// <summary>
	/// Kept as Euler angles: the scripts only make rotations from angles and read them back.
	/// </summary>
	public struct Quaternion
	{
		Vector3 euler;

		public static Quaternion identity { get { return new Quaternion (); } }
		public static Quaternion Euler (Vector3 euler) { return new Quaternion { euler = euler }; }
		public Vector3 eulerAngles { get { return new Vector3 (Wrap (euler.x), Wrap (euler.y), Wrap (euler.z)); } }

		static float Wrap (float angle)
		{
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum KeyCode { None = 0, Escape = 27 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
}

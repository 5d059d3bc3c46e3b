// Stand-in for the Unity engine: its vectors, colours and number helpers.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// All zeros in this stub; Unity's identity has w = 1.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		public static Color black { get { return new Color(0, 0, 0); } }

		/// <summary>
		/// Any index but 0, 1, 2 gives a here; Unity throws outside 0 to 3.
		/// </summary>
		public float this[int index] { get { return index == 0 ? r : index == 1 ? g : index == 2 ? b : a; } }
	}

	public static class Mathf
	{
		public static int CeilToInt(float f)
		{
			return (int)System.Math.Ceiling(f);
		}

		public static float Floor(float f)
		{
			return (float)System.Math.Floor(f);
		}

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0, 1);
		}
	}

	public static class Random
	{
		internal static System.Random random = new System.Random();

		// max is excluded; min when max <= min.
		public static int Range(int min, int max)
		{
			return max <= min ? min : random.Next(min, max);
		}
	}
}

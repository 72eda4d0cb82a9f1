// Stand-in for Unity's engine API (UnityEngine), not Unity itself: the vectors, colour and maths
// that the scripts use.
namespace UnityEngine {

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }

		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }

		public static float Distance (Vector2 a, Vector2 b) {
			return ((Vector3)(a - b)).magnitude;
		}

		public override string ToString () { return $"({x:0.###}, {y:0.###})"; }
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }

		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 ClampMagnitude (Vector3 v, float maxLength) {
			float length = v.magnitude;
			return length > maxLength ? v * (maxLength / length) : v;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		// Equal when nearly so, as in Unity.
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		public override string ToString () { return $"({x:0.###}, {y:0.###}, {z:0.###})"; }
	}

	public struct Vector4 {

		public float x, y, z, w;

		public Vector4 (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static implicit operator Color (Vector4 v) { return new Color(v.x, v.y, v.z, v.w); }

		public override string ToString () { return $"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})"; }
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () { return $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})"; }
	}

	public static class Mathf {
		public static float Abs (float f) { return System.Math.Abs(f); }
		public static float Min (float a, float b) { return System.Math.Min(a, b); }
		/// <summary>
		/// System.Math.Clamp throws ArgumentException when min is above max, while Unity's
		/// Mathf.Clamp returns a value without throwing.
		/// </summary>
		public static float Clamp (float value, float min, float max) { return System.Math.Clamp(value, min, max); }
	}

	public static class Random {

		private static System.Random generator = new System.Random();

		public static float value { get { return (float)generator.NextDouble(); } }

		/// <summary>
		/// NextDouble never reaches 1, so this stub never returns max, unlike Unity's float
		/// Random.Range, which includes max.
		/// </summary>
		public static float Range (float min, float max) {
			return min + value * (max - min);
		}
	}
}

// Stand-in for Unity's value types: only the members src/, the tweens and the example use.
namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>
	/// Holds no values, so every rotation here is the same; Unity's Quaternion keeps x, y, z and w.
	/// </summary>
	public struct Quaternion {
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color red => new Color(1f, 0f, 0f, 1f);
		public static Color black => new Color(0f, 0f, 0f, 1f);
		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}
}

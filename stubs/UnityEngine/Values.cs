// Stands in for the Unity engine, which can't run here: its values and static services, done
// plainly. PlayerPrefs keep to memory for the run; the host sets Input.mousePosition.
using System;
using System.Collections.Generic;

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

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object other) => other is Vector3 v && this == v;
		public override int GetHashCode() => (x, y, z).GetHashCode();
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";

		/// <summary>
		/// t is clamped to 0..1.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public static class Mathf {
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// max is exclusive.
		/// </summary>
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time {
		// Every frame takes a fiftieth of a second.
		public static float deltaTime => 0.02f;
	}

	public static class Input {
		public static Vector3 mousePosition;
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteKey(string key) => prefs.Remove(key);
		public static void DeleteAll() => prefs.Clear();
		public static int GetInt(string key) => prefs.TryGetValue(key, out object value) && value is int i ? i : 0;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static string GetString(string key) => prefs.TryGetValue(key, out object value) && value is string s ? s : "";
		public static void SetString(string key, string value) => prefs[key] = value;
	}

	public static class Application {
		public static event Action quitting;
		internal static bool loading, quit;

		/// <summary>
		/// Scene 0, the only one, is built again at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index) => loading = true;

		public static void Quit() {
			Engine.Log("quit");
			quit = true;
			quitting?.Invoke();
		}
	}
}

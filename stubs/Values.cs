// Stand-in for the Unity engine's static services and value types that the scripts in src/ call:
// time, input, raycasts, saved prefs, scene loading, random numbers, vectors.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => Engine.time;
		public static float deltaTime => Engine.step;
	}

	public static class Input
	{
		public static Vector3 mousePosition => new Vector3();

		/// <summary>True for the frame of a host's click.</summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.clicking;
	}

	public struct Ray { }

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>Hits the live object that the host clicked, if any.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			if (!Engine.clicking || !Engine.clicked || !Engine.clicked.activeInHierarchy) return false;
			hit.transform = Engine.clicked.transform;
			return true;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public class AsyncOperation { }

	public static class Application
	{
		/// <summary>The scenes are not written: loading one records its name and clears the current scene at the frame's end.</summary>
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Engine.loading = true;
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			LoadLevel(levelName);
			return new AsyncOperation();
		}

		// Nothing is opened and nothing quits: the host records the call.
		public static void OpenURL(string url) => Engine.openedURL = url;
		public static void Quit() => Engine.quitRequested = true;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu(string menuName) { }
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

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Turns v by the rotation q (v + 2w(q×v) + 2q×(q×v)).</summary>
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
		}
	}
}

// Stand-in for the Unity engine's value types and static services (UnityEngine): vectors, rotations,
// colours, time, random numbers, logging, input, layers, the application, the screen and IMGUI labels.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

		public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }

		public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
		{
			var way = target - current;
			float distance = way.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + way * (maxDistanceDelta / distance);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	/// <summary>Kept as Euler angles in degrees, 0 to 360, which is all a 2D game's rotations need.</summary>
	public struct Quaternion
	{
		Vector3 euler;

		public static Quaternion identity { get { return new Quaternion(); } }
		public Vector3 eulerAngles { get { return euler; } }

		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { euler = new Vector3(Wrap(x), Wrap(y), Wrap(z)) }; }

		static float Wrap(float angle) { return (angle % 360 + 360) % 360; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Time
	{
		/// <summary>
		/// These are plain fields here. In Unity, time and deltaTime are read-only and kept by the
		/// engine.
		/// </summary>
		public static float time, deltaTime, fixedDeltaTime = 0.02f, timeScale = 1f;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>From min up to max, max excluded.</summary>
		public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>The keys that the game reads.</summary>
	public enum KeyCode { Alpha1, H, N, Q }

	public static class Input
	{
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		/// <summary>The host presses a key: GetKeyDown tells it during the next frame.</summary>
		public static void PressKey(KeyCode key) { pressed.Add(key); }

		internal static void NextFrame()
		{
			down = pressed;
			pressed = new HashSet<KeyCode>();
		}
	}

	public struct LayerMask
	{
		public static int NameToLayer(string layerName) { return Array.IndexOf(Engine.Layers, layerName); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static bool runInBackground;
		/// <summary>Set by the host to say whether the net is reachable.</summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>
		/// This is always false here. Unity gives true when the game runs inside the Editor.
		/// </summary>
		public static bool isEditor { get { return false; } }

		/// <summary>PERSISTENT_DATA_PATH when set, else a folder under the user's data folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ??
					Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name) { Engine.pendingScene = name; }

		public static void LoadLevel(int index) { Engine.pendingScene = index < Engine.BuildList.Count ? Engine.BuildList[index] : "#" + index; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed starting sizes here. Unity reports the real screen's size in pixels.
		/// </summary>
		public static int width = 1080, height = 1920, sleepTimeout = SleepTimeout.SystemSetting;
	}

	public enum TextAnchor { UpperLeft }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		internal static GameObject current;
		/// <summary>What each object drew last, for the host to show.</summary>
		public static Dictionary<GameObject, string> Drawn = new Dictionary<GameObject, string>();

		/// <summary>
		/// Position and style are ignored here. The text is only stored under the object held in
		/// current, where Unity would draw it on screen.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Drawn[current] = text; }
	}
}

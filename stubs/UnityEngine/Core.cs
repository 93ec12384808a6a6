// Stand-in for the Unity engine (not Unity's code): maths, time, random numbers, PlayerPrefs, logging,
// Application, scene loading, quality settings, the attributes and enums the scripts name, and the
// Android activity (AndroidJavaClass / AndroidJavaObject), which prints each call and never pays.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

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
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 0 ? this / m : zero; } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }
	}

	/// <summary>A rotation kept as its Euler angles, each in 0..360.</summary>
	public struct Quaternion
	{
		Vector3 angles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public Vector3 eulerAngles { get { return angles; } }
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { angles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
		}
		static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public const float Rad2Deg = (float)(180 / Math.PI);
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Lerp(float a, float b, float t) { t = Math.Max(0, Math.Min(1, t)); return a + (b - a) * t; }

		/// <summary>Smooth value noise in 0..1: lattice values eased together.</summary>
		public static float PerlinNoise(float x, float y)
		{
			// Gives values other than Unity's Perlin noise at the same coordinates.
			int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
			float fx = Ease(x - x0), fy = Ease(y - y0);
			float top = Lerp(Lattice(x0, y0), Lattice(x0 + 1, y0), fx);
			float bottom = Lerp(Lattice(x0, y0 + 1), Lattice(x0 + 1, y0 + 1), fx);
			return Lerp(top, bottom, fy);
		}
		static float Ease(float t) { return t * t * (3 - 2 * t); }
		static float Lattice(int x, int y)
		{
			uint h = (uint)(x * 374761393 + y * 668265263);
			h = (h ^ (h >> 13)) * 1274126177;
			return (h ^ (h >> 16)) % 10000 / 9999f;
		}
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 1 at startup, so runs repeat, unlike Unity, which seeds itself at random;
		/// System.Random also gives other numbers than Unity does for the same seed.
		/// </summary>
		static System.Random random = new System.Random(1);
		public static void InitState(int seed) { random = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		public static float Range(float min, float max) { return min + (max - min) * (float)random.NextDouble(); }
		public static float value { get { return (float)random.NextDouble(); } }
	}

	public static class Time
	{
		static double now, real;
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float time { get { return (float)now; } }
		public static float realtimeSinceStartup { get { return (float)real; } }
		/// <summary>
		/// Each frame lasts exactly Engine.FrameTime, and realtimeSinceStartup grows only as frames
		/// run, not with the wall clock as in Unity.
		/// </summary>
		internal static void Advance()
		{
			deltaTime = Engine.FrameTime * timeScale;
			now += deltaTime;
			real += Engine.FrameTime;
		}
		internal static void Reset() { now = real = 0; deltaTime = 0; timeScale = 1; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("" + message); }
		public static void LogError(object message) { Engine.Print("Error: " + message); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability { get { return Engine.Reachability; } }
		/// <summary>
		/// Only sets QuitRequested; the program goes on running, unlike Unity's Quit.
		/// </summary>
		public static void Quit() { Engine.Print("Application.Quit"); Engine.QuitRequested = true; }
		public static void OpenURL(string url) { Engine.Print("OpenURL " + url); }
	}

	/// <summary>Integer prefs in memory, read from and saved to the file that the host names.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static string path;

		public static void Load(string file)
		{
			path = file;
			ints.Clear();
			if (file != null && File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					int eq = line.LastIndexOf('=');
					if (eq > 0) ints[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
				}
		}

		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
		/// <summary>
		/// Writes only here, and only when Load named a file; Unity also saves preferences on quit.
		/// </summary>
		public static void Save()
		{
			if (path != null) File.WriteAllLines(path, ints.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value));
		}
		public static IEnumerable<KeyValuePair<string, int>> All { get { return ints.OrderBy(p => p.Key); } }
	}

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		public float progress;
		public bool allowSceneActivation = true;
		public bool isDone;
		internal int scene, steps;

		/// <summary>Climbs 0.3 a frame to exactly 0.9f, and holds there until activation is allowed.</summary>
		internal void Advance()
		{
			if (isDone) return;
			if (progress < 0.9f)
			{
				steps++;
				// Progress follows the frame count, 0.3, 0.6, then 0.9, not how much of the scene
				// has loaded as in Unity.
				progress = steps >= 3 ? 0.9f : steps * 0.3f;
			}
			else if (allowSceneActivation)
			{
				progress = 1f;
				isDone = true;
				Engine.loads.Remove(this);
				Engine.pendingScene = scene;
			}
		}
	}

	public enum KeyCode { None, Escape, Return, Space, Backspace }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class SerializeField : Attribute { }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public class Sprite : Object { }

	public class AndroidJavaObject
	{
		/// <summary>Prints the call; the activity never calls back.</summary>
		public void Call(string methodName, params object[] args)
		{
			Engine.Print("activity." + methodName + "(" + string.Join(", ", args) + ")");
		}

		/// <summary>Prints the call and gives default(T), or the answer that a test set for the method.</summary>
		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			object answer;
			return Engine.Answers.TryGetValue(methodName, out answer) ? (T)answer : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static readonly AndroidJavaObject activity = new AndroidJavaObject();
		/// <summary>
		/// The class name is ignored, and no call reaches Java: GetStatic gives one shared activity
		/// for currentActivity and null for any other field.
		/// </summary>
		public AndroidJavaClass(string className) { }
		public T GetStatic<T>(string fieldName) { return (T)(object)(fieldName == "currentActivity" ? activity : null); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene loads at the end of the frame.</summary>
		public static void LoadScene(int sceneBuildIndex) { Engine.pendingScene = sceneBuildIndex; }
		public static void LoadScene(string sceneName) { Engine.pendingScene = Engine.SceneIndex(sceneName); }

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			AsyncOperation op = new AsyncOperation { scene = sceneBuildIndex };
			Engine.loads.Add(op);
			return op;
		}
	}
}

// Stand-in for the Unity engine (not Unity's code): the driver that example/ and the tests use. It runs
// frames (Start, Update, coroutines, InvokeRepeating, destroys, scene loads), keeps the scene registry,
// the keys pressed this frame, the Android activity's answers, and every line the stand-ins printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame lasts exactly this long, where Unity's frames vary in length.
		/// </summary>
		public const float FrameTime = 1f / 30f;
		public static int frameCount;
		public static bool QuitRequested;
		public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static HashSet<string> Pressed = new HashSet<string>();
		public static Dictionary<string, object> Answers = new Dictionary<string, object>();
		public static List<string> Printed = new List<string>();
		public static string SceneName;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static bool building;
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<KeyValuePair<float, Object>> delayed = new List<KeyValuePair<float, Object>>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static int pendingScene = -1;
		static Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Every object of the scene, active or not, in the order they were made.</summary>
		public static List<GameObject> Objects { get { return objects.ToList(); } }

		public static void RegisterScene(int index, string name, Action build)
		{
			scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		/// <summary>
		/// A name that no scene has registered throws InvalidOperationException here, while Unity
		/// logs an error and loads nothing.
		/// </summary>
		internal static int SceneIndex(string name) { return scenes.First(s => s.Value.Key == name).Key; }

		/// <summary>Takes a prefab out of the scene: it is only copied by Instantiate.</summary>
		public static GameObject KeepAside(GameObject go)
		{
			objects.Remove(go);
			go.prefab = true;
			return go;
		}

		/// <summary>Clears the engine for a test: objects, time, prefs, input and output.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) Kill(go);
			destroyQueue.Clear(); delayed.Clear(); loads.Clear(); Pressed.Clear(); Answers.Clear(); Printed.Clear();
			pendingScene = -1; frameCount = 0; QuitRequested = false; SceneName = null;
			Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Time.Reset();
			AudioListener.volume = 1;
			QualitySettings.SetQualityLevel(0);
			PlayerPrefs.Load(null);
			Random.InitState(1);
		}

		/// <summary>Loads a scene now: every object not kept is destroyed and the scene's build runs.</summary>
		public static void Open(int index)
		{
			pendingScene = -1;
			foreach (GameObject root in objects.Where(g => !g.transform.parent && !g.kept).ToList()) Kill(root);
			SceneName = scenes[index].Key;
			building = true;
			try { scenes[index].Value(); }
			finally { building = false; }
			foreach (GameObject go in objects.ToList())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToList()) Awake(c);
		}

		public static void Frame(int count)
		{
			for (int i = 0; i < count && !QuitRequested; i++) Frame();
		}

		/// <summary>
		/// Only Awake, Start, Update, coroutines, InvokeRepeating and messages reach the scripts;
		/// Unity's FixedUpdate, LateUpdate, OnEnable, OnDisable, OnDestroy and collision calls
		/// never run.
		/// </summary>
		public static void Frame()
		{
			frameCount++;
			Time.Advance();
			List<Behaviour> live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().ToList();
			foreach (Behaviour b in live)
				if (Runs(b) && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (Behaviour b in live)
				if (Runs(b)) Call(b, "Update");
			foreach (MonoBehaviour m in live.OfType<MonoBehaviour>())
			{
				foreach (Coroutine co in m.coroutines.ToList())
					if (m.coroutines.Contains(co) && co.frame < frameCount && Time.time >= co.until && m.gameObject.activeInHierarchy) Step(co);
				foreach (Invocation call in m.invokes.ToList())
					if (Time.time >= call.next && m.gameObject.activeInHierarchy)
					{
						call.next += call.rate;
						Call(m, call.method);
					}
			}
			foreach (AsyncOperation op in loads.ToList()) op.Advance();
			foreach (KeyValuePair<float, Object> d in delayed.ToList())
				if (Time.time >= d.Key)
				{
					delayed.Remove(d);
					destroyQueue.Add(d.Value);
				}
			foreach (Object o in destroyQueue.ToList())
			{
				if (o is GameObject) Kill((GameObject)o);
				else if (o is Component)
				{
					o.destroyed = true;
					((Component)o).gameObject.components.Remove((Component)o);
				}
			}
			destroyQueue.Clear();
			Pressed.Clear();
			if (pendingScene >= 0) Open(pendingScene);
		}

		static bool Runs(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static void Kill(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToList()) Kill(child.gameObject);
			go.destroyed = true;
			objects.Remove(go);
			StopTree(go);
			foreach (Component c in go.components) c.destroyed = true;
			go.transform.parent = null;
		}

		internal static void Awake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		internal static void AwakeTree(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToList()) Awake(c);
			foreach (Transform child in go.transform.children.ToList()) AwakeTree(child.gameObject);
		}

		internal static void StopTree(GameObject go)
		{
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>()) m.coroutines.Clear();
			foreach (Transform child in go.transform.children) StopTree(child.gameObject);
		}

		/// <summary>Runs a coroutine to its next yield.</summary>
		internal static void Step(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more)
			{
				co.owner.coroutines.Remove(co);
				return;
			}
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.frame = frameCount;
			// Any yield other than WaitForSeconds resumes on the next frame, so yielding a nested
			// coroutine does not wait for it to finish, as it would in Unity.
			co.until = wait != null ? Time.time + wait.seconds : 0;
		}

		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && (parameters < 0 ? m.GetParameters().Length <= 1 : m.GetParameters().Length == parameters));
			methods[key] = found;
			return found;
		}

		/// <summary>The type that a message of this name takes on one of the object's scripts, or null.</summary>
		public static Type ParameterType(GameObject go, string name)
		{
			foreach (Component c in go.components)
			{
				MethodInfo m = Method(c.GetType(), name, -1);
				if (m != null && m.GetParameters().Length == 1) return m.GetParameters()[0].ParameterType;
			}
			return null;
		}

		internal static bool Send(List<Component> components, string name, object value)
		{
			bool received = false;
			foreach (Component c in components.ToList())
			{
				MethodInfo m = Method(c.GetType(), name, -1);
				if (m == null || !(c is MonoBehaviour)) continue;
				received = true;
				Invoke(c, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
			}
			return received;
		}

		static void Call(Component c, string name)
		{
			MethodInfo m = Method(c.GetType(), name, 0);
			if (m != null) Invoke(c, m, null);
		}

		static void Invoke(Component c, MethodInfo m, object[] args)
		{
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		static void Report(Exception e)
		{
			Print(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void Print(string line)
		{
			Printed.Add(line);
			Console.WriteLine(line);
		}
	}
}

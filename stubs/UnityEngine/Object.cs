// Stand-in for the Unity engine (not Unity's code): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the life cycle that the game's scripts rely on. Engine.cs drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static implicit operator bool(Object o) { return Alive(o); }
		/// <summary>
		/// Two distinct destroyed objects compare equal here; in Unity they do not.
		/// </summary>
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!Alive(a) && !Alive(b)); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>
		/// MemberwiseClone copies every field, private ones too, and shares lists and other
		/// referenced objects with the original, whereas Unity's Instantiate copies serialized
		/// fields only and gives the copy its own lists.
		/// </summary>
		internal Object Copy() { return (Object)MemberwiseClone(); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			Component c = original as Component;
			GameObject copy = GameObject.Clone(c ? c.gameObject : (GameObject)(Object)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.AwakeTree(copy);
			if (c) return (T)(Object)copy.GetComponent(c.GetType());
			return (T)(Object)copy;
		}

		public static void Destroy(Object obj) { Engine.destroyQueue.Add(obj); }
		public static void Destroy(Object obj, float t) { Engine.delayed.Add(new KeyValuePair<float, Object>(Time.time + t, obj)); }

		public static void DontDestroyOnLoad(Object target)
		{
			Component c = target as Component;
			Transform t = c ? c.transform : ((GameObject)target).transform;
			while (t.parent) t = t.parent;
			t.gameObject.kept = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToList())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept, prefab;
		bool active = true;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (value) Engine.AwakeTree(this);
			else Engine.StopTree(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			if (c is Transform)
			{
				Transform old = transform;
				transform = c as Transform;
				transform.position = old.position;
				transform.parent = old.parent;
				old.parent = null;
				components[0] = c;
				return c;
			}
			components.Add(c);
			if (activeInHierarchy && !Engine.building) Engine.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.Send(components, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = transform; t; t = t.parent)
				received |= Engine.Send(t.gameObject.components, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Matches the whole name only; Unity's Find also takes a path made of a parent name, a
		/// slash and a child name.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			// The copy gets a new plain Transform: a RectTransform's sizeDelta and each child's
			// position, localPosition and eulerAngles are not carried over, as they are in Unity;
			// Instantiate places only the top copy.
			GameObject copy = new GameObject(original.name + (parent ? "" : "(Clone)"));
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.parent = parent;
			foreach (Component c in original.components.Skip(1))
			{
				Component k = (Component)c.Copy();
				k.gameObject = copy;
				if (k is Behaviour) ((Behaviour)k).Restart();
				copy.components.Add(k);
			}
			foreach (Transform child in original.transform.children.ToList()) Clone(child.gameObject, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { gameObject.SendMessageUpwards(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
		internal virtual void Restart() { awoken = started = false; }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float until;
		internal int frame;
	}

	internal class Invocation
	{
		internal string method;
		internal float next, rate;
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal List<Invocation> invokes = new List<Invocation>();

		internal override void Restart()
		{
			base.Restart();
			coroutines = new List<Coroutine>();
			invokes = new List<Invocation>();
		}

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = this, routine = routine };
			coroutines.Add(co);
			Engine.Step(co);
			return co;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName, 0).Invoke(this, null));
		}

		public void StopCoroutine(Coroutine routine) { coroutines.Remove(routine); }
		public void StopAllCoroutines() { coroutines.Clear(); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Invocation { method = methodName, next = Time.time + time, rate = repeatRate });
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// position and localPosition are separate fields: neither updates the other, and moving a
		/// parent leaves its children where they are, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
			set { eulerAngles = value.eulerAngles; }
		}

		public Vector3 forward
		{
			get
			{
				float x = eulerAngles.x * Mathf.Deg2Rad, y = eulerAngles.y * Mathf.Deg2Rad;
				return new Vector3((float)(Math.Sin(y) * Math.Cos(x)), (float)-Math.Sin(x), (float)(Math.Cos(y) * Math.Cos(x)));
			}
		}

		/// <summary>
		/// Adds to the Euler angles, where Unity turns about the object's local axes, so the
		/// results can differ from Unity's.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles = Quaternion.Euler(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle).eulerAngles;
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (d.magnitude == 0) return;
			float pitch = -Mathf.Atan2(d.y, (float)Math.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
			rotation = Quaternion.Euler(pitch, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	/// <summary>A UI rectangle of sizeDelta round a centred pivot.</summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;

		public void GetLocalCorners(Vector3[] fourCornersArray)
		{
			float w = sizeDelta.x / 2, h = sizeDelta.y / 2;
			fourCornersArray[0] = new Vector3(-w, -h, 0);
			fourCornersArray[1] = new Vector3(-w, h, 0);
			fourCornersArray[2] = new Vector3(w, h, 0);
			fourCornersArray[3] = new Vector3(w, -h, 0);
		}
	}
}

// Stand-in for the Unity engine (not Unity's code): audio, light, animator, physics spheres, the
// navigation agent, the UI components and UnityEvent. Nothing is rendered or heard: each keeps the
// state that the scripts read and the host shows.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1, volume = 1;
		public bool loop, playOnAwake;
		/// <summary>The clip last started, by Play or PlayOneShot.</summary>
		public AudioClip playing;
		float end = -1;
		bool oneShot;

		/// <summary>True from Play or PlayOneShot until Stop, or until the clip has played out unless Play's clip loops.</summary>
		public bool isPlaying { get { return end >= 0 && (loop && !oneShot || Time.realtimeSinceStartup < end); } }

		public void Play() { Begin(clip, false); }
		public void PlayOneShot(AudioClip clip) { Begin(clip, true); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { Begin(clip, true); }
		public void Stop() { end = -1; }

		void Begin(AudioClip played, bool once)
		{
			playing = played;
			oneShot = once;
			end = Time.realtimeSinceStartup + (played ? played.length : 0);
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> ints = new Dictionary<string, int>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { int v; ints.TryGetValue(name, out v); return v; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; bools.TryGetValue(name, out v); return v; }
	}

	/// <summary>A sphere of radius round its object.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>Pushes away from the position, falling to nothing at the radius; upwards lifts the push.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (distance >= explosionRadius) return;
			Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
			velocity = velocity + (transform.position - from).normalized * (explosionForce * (1 - distance / explosionRadius));
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static IEnumerable<Collider> Colliders()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider>()).Where(c => c).ToList();
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
		}

		/// <summary>The nearest collider that the ray meets; one that holds the origin is not met.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				Vector3 o = origin - c.transform.position;
				float b = Vector3.Dot(o, d), q = Vector3.Dot(o, o) - c.radius * c.radius;
				if (q <= 0 || b > 0 || b * b - q < 0) continue;
				float t = -b - (float)Math.Sqrt(b * b - q);
				if (t <= maxDistance && t < best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = c, point = origin + d * t, distance = t };
				}
			}
			return hitInfo.collider;
		}
	}
}

namespace UnityEngine.AI
{
	/// <summary>Moves its object straight toward the destination at speed each frame, stopping within stoppingDistance.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		public Vector3 destination;
		bool moving;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			moving = true;
			return true;
		}

		public void ResetPath() { moving = false; }

		void Update()
		{
			if (!moving) return;
			Vector3 way = destination - transform.position;
			float step = Mathf.Min(speed * Time.deltaTime, way.magnitude - stoppingDistance);
			if (step > 0) transform.position = transform.position + way.normalized * step;
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

	[Serializable]
	public class UnityEvent
	{
		List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction call in calls.ToList()) call(); }
	}

	[Serializable]
	public class UnityEvent<T0>
	{
		List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in calls.ToList()) call(arg0); }
	}

	[Serializable]
	public class UnityEvent<T0, T1, T2>
	{
		List<UnityAction<T0, T1, T2>> calls = new List<UnityAction<T0, T1, T2>>();
		public void AddListener(UnityAction<T0, T1, T2> call) { calls.Add(call); }
		public void Invoke(T0 arg0, T1 arg1, T2 arg2) { foreach (UnityAction<T0, T1, T2> call in calls.ToList()) call(arg0, arg1, arg2); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Dropdown : Behaviour
	{
		public Events.UnityEvent<int> onValueChanged = new Events.UnityEvent<int>();
		int current;

		/// <summary>Setting a new value tells the onValueChanged listeners.</summary>
		public int value
		{
			get { return current; }
			set
			{
				if (current == value) return;
				current = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}

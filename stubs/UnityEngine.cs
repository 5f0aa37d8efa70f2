// Stand-in for Unity's engine, its UI and AI: the members that the game's scripts call, and the frame
// loop, Engine.Play. No physics, navmesh or renderer: positions are world positions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only null is false here. In Unity a destroyed object also tests false, but here Destroy
		/// leaves the reference true.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }

		// A new object named as the original plus "(Clone)", with its tag; components are not copied.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Here only a GameObject is removed, from the scene list at the first frame at or after t,
		/// and a destroyed component stays. Unity removes components too.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f) { Engine.destroys.Add((obj, Engine.now + t)); }

		public static T FindObjectOfType<T>() where T : Component
		{
			return Engine.Active().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this, name = name };
			components.Add(c);
			return c;
		}

		public void SendMessage(string method, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				b.Call(method, value);
		}

		public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(g => g.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public T GetComponentInParent<T>() where T : Component
		{
			return GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Runs the body at once up to its first yield; the frame loop resumes it.
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine); }
		public static void print(object message) { Debug.Log(message); }

		// Found by name, private ones too, as the engine does.
		internal void Call(string method, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Transform root => parent == null ? this : parent.root;

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		public Transform Find(string n) { return children.FirstOrDefault(c => c.gameObject.name == n); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : zero;
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// Turns about the vertical axis only, to face the direction along the ground.
		public static Quaternion LookRotation(Vector3 forward)
		{
			double half = Math.Atan2(forward.x, forward.z) / 2;
			return new Quaternion(0, (float)Math.Sin(half), 0, (float)Math.Cos(half));
		}
	}

	public static class Time
	{
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static float deltaTime => fixedDeltaTime * timeScale;
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return rng.Next(min, max); }
	}

	public static class Debug
	{
		// Kept apart from what the program prints.
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, float> values = new Dictionary<string, float>();
		public void SetFloat(string name, float value) { values[name] = value; }
		public float GetFloat(string name) { values.TryGetValue(name, out float v); return v; }
		public void SetBool(string name, bool value) { SetFloat(name, value ? 1 : 0); }
		public bool GetBool(string name) { return GetFloat(name) != 0; }
		/// <summary>
		/// A trigger stays set until SetBool clears it; Unity resets a trigger once a transition
		/// consumes it.
		/// </summary>
		public void SetTrigger(string name) { SetBool(name, true); }
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }
	public class AudioClip : Object { }
	public class Texture : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true for good, even with no clip; in Unity it turns false when the clip
		/// ends or when no clip is set.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	}

	// The engine's part: plays frames of Time.fixedDeltaTime, in game time.
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(Object obj, double at)> destroys = new List<(Object, double)>();
		static List<(IEnumerator routine, double at)> routines = new List<(IEnumerator, double)>();
		internal static double now;

		internal static List<GameObject> Active() { return objects.Where(g => g.activeInHierarchy).ToList(); }

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		public static void Play(float seconds)
		{
			for (int frame = (int)Math.Round(seconds / Time.fixedDeltaTime); frame > 0; frame--)
			{
				now += Time.deltaTime;
				List<MonoBehaviour> scripts = Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
				// Awake waits for the next frame here; Unity runs it inside AddComponent on an
				// active object.
				foreach (MonoBehaviour s in scripts.Where(s => !s.awoken).ToList()) { s.awoken = true; s.Call("Awake"); }
				scripts = scripts.Where(s => s.enabled && s.gameObject.activeInHierarchy).ToList();
				foreach (MonoBehaviour s in scripts.Where(s => !s.started).ToList()) { s.started = true; s.Call("Start"); }
				if (Time.timeScale > 0)
					scripts.ForEach(s => s.Call("FixedUpdate"));
				scripts.ForEach(s => s.Call("Update"));
				// A little past now, so that rounding delays no wait.
				double until = now + 1e-4;
				List<(IEnumerator routine, double at)> due = routines.FindAll(r => r.at <= until);
				routines.RemoveAll(r => r.at <= until);
				due.ForEach(r => Resume(r.routine));
				destroys.FindAll(d => d.at <= until).ForEach(d => objects.Remove(d.obj as GameObject));
				destroys.RemoveAll(d => d.at <= until);
			}
		}

		// Unloads the scene, as between two tests.
		public static void Reset()
		{
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			now = 0;
			Time.timeScale = 1f;
			PlayerPrefs.ints.Clear();
			Application.platform = RuntimePlatform.LinuxPlayer;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }
	/// <summary>
	/// The value is not clamped here; Unity's Slider clamps value to minValue and maxValue (0 to 1
	/// by default) and raises onValueChanged.
	/// </summary>
	public class Slider : Behaviour { public float value; }
}

namespace UnityEngine.AI
{
	// Moved by the frame loop like a script: each frame while enabled it walks straight to its destination.
	public class NavMeshAgent : MonoBehaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool updatePosition = true, updateRotation = true;
		Vector3? destination;

		/// <summary>
		/// Always returns true and needs no NavMesh. The Update below ignores stoppingDistance and
		/// walks onto the exact destination, while Unity's agent slows to stop within it.
		/// </summary>
		public bool SetDestination(Vector3 target) { destination = target; return true; }
		public Vector3 desiredVelocity => destination.HasValue ? (destination.Value - transform.position).normalized * speed : Vector3.zero;

		void Update()
		{
			if (!destination.HasValue || !updatePosition)
				return;
			Vector3 way = destination.Value - transform.position;
			transform.position += way.magnitude <= speed * Time.deltaTime ? way : way.normalized * (speed * Time.deltaTime);
		}
	}
}

namespace UnityEngine.SceneManagement { }

// Stand-in for the Unity engine, which can't be had here: only the members that the game's scripts
// and the example call. Engine is the host's side: it builds scenes and runs frames of 0.02 s
// (FixedUpdate, triggers, Update, coroutines, then a pending scene load). Rotations are kept as
// Euler angles and Translate moves along the world axes: no object that the scripts move is rotated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public static class Engine
	{
		public const float frameTime = 0.02f;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static string pendingLevel;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static double now;
		static List<(MonoBehaviour owner, IEnumerator routine, double wake)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Destroys every object, kept ones too, so that a test starts from nothing.</summary>
		public static void Reset()
		{
			foreach (var o in objects.ToList()) o.Remove();
			coroutines.Clear();
			touching.Clear();
			keys.Clear();
			pendingLevel = null;
			quit = false;
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / frameTime) && !quit; i++) Frame();
		}

		public static void Press(KeyCode key)
		{
			keys.Add(key);
			Frame();
		}

		public static void Frame()
		{
			Each("Awake");
			Each("Start");
			Each("FixedUpdate");
			Triggers();
			Each("Update");
			foreach (var co in coroutines.ToList())
			{
				if (co.owner.gameObject.destroyed) coroutines.Remove(co);
				else if (now + 1e-6 >= co.wake)
				{
					coroutines.Remove(co);
					Step(co.owner, co.routine);
				}
			}
			now += frameTime;
			keys.Clear();
			if (pendingLevel != null && !quit)
			{
				foreach (var o in objects.Where(o => !o.kept).ToList()) o.Remove();
				touching.Clear();
				Application.loadedLevelName = pendingLevel;
				pendingLevel = null;
				scenes[Application.loadedLevelName]();
				// Started before any input reaches the new scene.
				Each("Awake");
				Each("Start");
			}
		}

		// Awake once an object is active, Start before the first other call, only on enabled ones.
		static void Each(string method)
		{
			foreach (var b in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
			{
				if (b.gameObject.destroyed || !b.gameObject.activeInHierarchy) continue;
				if (!b.awake)
				{
					b.awake = true;
					Send(b, "Awake");
				}
				if (method == "Awake" || !b.enabled) continue;
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
				if (method != "Start") Send(b, method);
			}
		}

		static void Send(MonoBehaviour b, string method, params object[] args)
		{
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, args.Length == 0 ? null : args);
		}

		/// <summary>
		/// Every overlapping pair of colliders fires OnTriggerEnter on both objects, with no
		/// isTrigger flag or Rigidbody needed as in Unity, and no stay or exit message is sent.
		/// </summary>
		static void Triggers()
		{
			var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
			var overlapping = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider a, Collider b)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					var pair = (colliders[i], colliders[j]);
					if (!colliders[i].Overlaps(colliders[j])) continue;
					overlapping.Add(pair);
					if (!touching.Contains(pair)) entered.Add(pair);
				}
			touching = overlapping;
			foreach (var (a, b) in entered)
			{
				Enter(a, b);
				Enter(b, a);
			}
		}

		static void Enter(Collider self, Collider other)
		{
			foreach (var script in self.gameObject.components.OfType<MonoBehaviour>().Where(s => s.enabled).ToList()) Send(script, "OnTriggerEnter", other);
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) coroutines.Add((owner, routine, now + (routine.Current is WaitForSeconds w ? w.seconds : 0.001)));
		}
	}

	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var copy = ((GameObject)original).Copy(null, map);
			// References inside the original now point at the same parts of the copy.
			foreach (var component in map.Values.OfType<Component>())
				for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = field.GetValue(component);
						if (value != null && map.TryGetValue(value, out var part)) field.SetValue(component, part);
					}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// The clone is always activated, even from an inactive original, unlike Unity, where
			// the clone keeps the original's active state.
			copy.SetActive(true);
			return copy;
		}

		/// <summary>
		/// Removes the object and its children at once, unlike Unity, which destroys at the end of
		/// the frame; passing a component throws here, since only GameObjects are cast.
		/// </summary>
		public static void Destroy(Object obj)
		{
			((GameObject)obj).Remove();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool destroyed, kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Awake runs only at the next frame step, not inside this call as in Unity, and no
		/// OnEnable or OnDisable is ever sent.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		/// <summary>
		/// The new script's Awake waits for the next frame step, whereas Unity calls it inside
		/// AddComponent on an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		List<GameObject> children { get { return Engine.objects.Where(o => o.transform.parent == transform).ToList(); } }

		internal GameObject Copy(Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(name) { active = active };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.parent = parent;
			foreach (var component in components) copy.components.Add((Component)(map[component] = component.Clone()));
			foreach (var child in children) child.Copy(copy.transform, map);
			return copy;
		}

		internal void Remove()
		{
			foreach (var child in children) child.Remove();
			destroyed = true;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal Component Clone()
		{
			var clone = (Component)MemberwiseClone();
			if (clone is MonoBehaviour b) b.awake = b.started = false;
			return clone;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public void StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); }

		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
		Vector3 angles;

		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Quaternion rotation
		{
			get { return new Quaternion { eulerAngles = angles }; }
			set { eulerAngles = value.eulerAngles; }
		}

		static float Wrap(float angle) { return (angle % 360 + 360) % 360; }

		public void Rotate(float x, float y, float z) { eulerAngles = angles + new Vector3(x, y, z); }

		public void Translate(Vector3 translation) { position = position + translation; }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Vector2
	{
		public float x, y;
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

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t)); }
	}

	public struct Bounds
	{
		public Vector3 center, size;
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }

		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.frameTime; } }

		public static float fixedDeltaTime { get { return Engine.frameTime; } }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		/// <summary>
		/// Same as LoadLevel and returns nothing, where Unity's returns an AsyncOperation.
		/// </summary>
		public static void LoadLevelAsync(string name) { LoadLevel(name); }

		public static void Quit()
		{
			if (!Engine.quit) Console.WriteLine("the game quit");
			Engine.quit = true;
		}
	}

	/// <summary>Kept as "key TAB value" lines in PlayerPrefs.txt in the working folder.</summary>
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";

		static Dictionary<string, string> Load()
		{
			return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		/// <summary>
		/// Rewrites the file on every set, while Unity's PlayerPrefs writes to disk on Save or
		/// quit.
		/// </summary>
		public static void SetString(string key, string value)
		{
			var prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static string GetString(string key) { return Load().TryGetValue(key, out var value) ? value : ""; }

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static int GetInt(string key) { return int.TryParse(GetString(key), out var value) ? value : 0; }

		public static bool HasKey(string key) { return Load().ContainsKey(key); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Ignores volumeScale and plays nothing; it only prints the clip's name.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { Console.WriteLine("sound: " + clip.name); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class ParticleSystem : Component
	{
		public float startSize, startLifetime;
	}

	/// <summary>A box of the given size around the object's position.</summary>
	public class Collider : Component
	{
		public Vector3 size;

		public Bounds bounds { get { return new Bounds { center = transform.position, size = size }; } }

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
				&& Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
		}
	}

	public class Camera : Behaviour
	{
		public float aspect;

		/// <summary>
		/// The first active object with a Camera, whatever its tag, whereas Unity's main needs the
		/// MainCamera tag.
		/// </summary>
		public static Camera main { get { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(camera => camera != null); } }
	}

	public class Animator : Behaviour { }

	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("vibrate"); }
	}

	/// <summary>A real HTTP GET; error stays null on a 2xx answer, as the engine's.</summary>
	public class WWW
	{
		Task<HttpResponseMessage> request;

		public WWW(string url) { request = new HttpClient().GetAsync(url); }

		public bool isDone { get { return request.IsCompleted; } }

		public string error
		{
			get
			{
				if (!request.IsCompleted) return null;
				if (!request.IsCompletedSuccessfully) return request.Exception.InnerException.Message;
				return request.Result.IsSuccessStatusCode ? null : request.Result.StatusCode.ToString();
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";

		public bool IsActive() { return enabled && gameObject.activeInHierarchy; }
	}

	/// <summary>Setting a new value calls the listeners, as the engine's slider does.</summary>
	public class Slider : Behaviour
	{
		float current;

		public event Action<float> onValueChanged;

		public float value
		{
			get { return current; }
			// Not clamped to a range, unlike Unity's slider, which keeps value between minValue
			// and maxValue.
			set
			{
				if (value == current) return;
				current = value;
				if (onValueChanged != null) onValueChanged(value);
			}
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): not the engine, only the objects, components,
// script life cycle, scenes, time, physics triggers, sound, input and preferences that the
// game's scripts call, doing the work they rely on. Engine is the host's surface: the program
// that plays the engine's part registers the scenes, holds keys and steps frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj)
		{
			// Destruction happens at once and calls OnDisable but never OnDestroy; Unity waits
			// until the end of the frame and calls OnDestroy.
			if (obj is null || obj.destroyed) return;
			obj.destroyed = true;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform) Destroy(child.gameObject);
				if (g.activeInHierarchy) foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, "OnDisable");
				GameObject.all.Remove(g);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour b && c.gameObject.activeInHierarchy) Engine.Call(b, "OnDisable");
			}
		}

		/// <summary>
		/// Only a GameObject is accepted here; Unity also takes a component and keeps its
		/// GameObject, where this cast throws.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).keep = true; }
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;
		public string name;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			// Only this object's own scripts hear OnEnable or OnDisable, and a script added while
			// the object was inactive never gets Awake; Unity also tells the children's scripts
			// and runs Awake on first activation.
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, value ? "OnEnable" : "OnDisable");
		}

		/// <summary>
		/// The name is matched whole; unlike Unity, a '/' is not read as a path through parents.
		/// </summary>
		public static GameObject Find(string name) { return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }
		public Component AddComponent(string type) { return Add((Component)Activator.CreateInstance(typeof(GameObject).Assembly.GetType(type))); }

		Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy) { Engine.Call(b, "Awake"); Engine.Call(b, "OnEnable"); }
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		// Calls the method on each script of this object, private ones too; a coroutine is started.
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(b, methodName, value == null ? new object[0] : new[] { value }) != Engine.NoReceiver;
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Setting the parent keeps the world pose, as in Unity.
		public Transform parent
		{
			get { return parentTransform; }
			set { var p = position; var r = rotation; parentTransform = value; position = p; rotation = r; }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

		public void LookAt(Vector3 point)
		{
			var direction = point - position;
			if (direction.x != 0 || direction.y != 0 || direction.z != 0) rotation = Quaternion.LookRotation(direction);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public IEnumerator GetEnumerator()
		{
			return GameObject.all.Where(g => g.transform.parent == this).Select(g => g.transform).ToList().GetEnumerator();
		}
	}

	// A box the size of its object's scale, centred on it.
	public class Collider : Component
	{
		/// <summary>
		/// Unlike Unity's world-space bounds, rotation and parent scale are ignored.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Camera : Component
	{
		public bool enabled = true;
	}

	public static class Resources
	{
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			return GameObject.all.OfType<T>().Concat(GameObject.all.SelectMany(g => g.components).OfType<T>()).ToArray();
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		internal static double time;
	}

	public enum RuntimePlatform { OSXEditor, IPhonePlayer, Android }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Fixed at Android here, whereas Unity reports the platform it is running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void OpenURL(string url) { Engine.Print("OpenURL: " + url); }
		/// <summary>
		/// This only prints and sets the flag the host loop checks.
		/// </summary>
		public static void Quit() { Engine.Print("Application.Quit"); Engine.QuitRequested = true; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.heldKeys.Contains(key); }
	}

	public static class Debug
	{
		/// <summary>
		/// A message equal to the last printed line is dropped, which Unity's log does not do.
		/// </summary>
		public static void Log(object message) { Engine.Print(Convert.ToString(message)); }
		public static void LogError(object message) { Engine.Print("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are lost when the program ends; Unity keeps them on disk.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public class WWW
	{
		// Form encoding: a space becomes '+'.
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }

	public struct RaycastHit { }

	public struct Color
	{
		/// <summary>
		/// This gives the default colour, not yellow as in Unity.
		/// </summary>
		public static Color yellow { get { return new Color(); } }
	}

	// Gizmos are editor-only and never drawn.
	public static class Gizmos
	{
		public static Color color { get; set; }
	}

	// Stand-in for the bridge to Android's Java classes: prints each call.
	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string method, params object[] args) { Engine.Print("[Android] " + className + "." + method + "(" + string.Join(", ", args) + ")"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T CallStatic<T>(string method) { Call(method); return (T)(object)new AndroidJavaObject(className); }
		public T GetStatic<T>(string field) { Engine.Print("[Android] " + className + "." + field); return (T)(object)new AndroidJavaObject(className); }
	}

	public static class Engine
	{
		internal static readonly object NoReceiver = new object();
		internal static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
		internal static int? pendingLevel;
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame, double wakeAt)> routines = new List<(MonoBehaviour, IEnumerator, int, double)>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly HashSet<string> errors = new HashSet<string>();
		static string lastLine;
		static int frame;

		public static bool QuitRequested;

		public static void AddScene(int index, string name, Action build) { scenes[index] = (name, build); }

		public static void HoldKey(KeyCode key) { heldKeys.Add(key); }

		// One frame of the given seconds: the pending scene load, Start, physics, Update, coroutines.
		public static void Step(float seconds)
		{
			LoadPendingLevel();
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (var b in Behaviours()) if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
			Physics();
			foreach (var b in Behaviours()) if (b.started && Live(b)) Call(b, "Update");
			foreach (var r in routines.ToList())
			{
				if (!Live(r.owner)) routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.wakeAt) { routines.Remove(r); Resume(r.owner, r.routine); }
			}
			heldKeys.Clear();
			LoadPendingLevel();
		}

		static List<MonoBehaviour> Behaviours() { return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

		static bool Live(Component c) { return !c.destroyed && !c.gameObject.destroyed && c.gameObject.activeInHierarchy; }

		static void LoadPendingLevel()
		{
			if (pendingLevel == null) return;
			int index = pendingLevel.Value;
			pendingLevel = null;
			foreach (var g in GameObject.all.Where(g => !Kept(g)).ToList()) Object.Destroy(g);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			Time.timeSinceLevelLoad = 0;
			errors.Clear();
			Print("[scene " + index + "] " + scenes[index].name);
			scenes[index].build();
		}

		static bool Kept(GameObject g) { return g.keep || (g.transform.parent != null && Kept(g.transform.parent.gameObject)); }

		// Rigidbodies move by their velocity; a rigidbody's object is told when its collider starts
		// or stops overlapping another active collider.
		static void Physics()
		{
			var colliders = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();
			touching.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2));
			foreach (var body in colliders.Where(c => c.rigidbody != null))
			{
				body.transform.position = body.transform.position + body.rigidbody.velocity * Time.deltaTime;
				foreach (var other in colliders.Where(c => c.gameObject != body.gameObject))
				{
					// Only the rigidbody's object is told of the overlap, and no collider needs to
					// be a trigger; Unity also tells the other object and needs a trigger
					// collider.
					bool overlaps = body.bounds.Intersects(other.bounds);
					if (overlaps ? touching.Add((body, other)) : touching.Remove((body, other)))
						body.gameObject.SendMessage(overlaps ? "OnTriggerEnter" : "OnTriggerExit", other, SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		// Runs a coroutine up to its next yield, and keeps it until that wait is over.
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext()) return;
			}
			catch (Exception e) { Report(owner, e); return; }
			var wait = routine.Current as WaitForSeconds;
			routines.Add((owner, routine, frame, Time.time + (wait == null ? 0 : wait.seconds)));
		}

		// Calls a script's method by name, public or private; an exception is logged, once a scene.
		internal static object Call(MonoBehaviour b, string name, params object[] args)
		{
			var method = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
			if (method == null) return NoReceiver;
			try
			{
				var types = method.GetParameters();
				for (int i = 0; i < args.Length; i++)
					if (args[i] is IConvertible && !types[i].ParameterType.IsInstanceOfType(args[i])) args[i] = Convert.ChangeType(args[i], types[i].ParameterType);
				var result = method.Invoke(b, args);
				if (result is IEnumerator routine) Resume(b, routine);
				return result;
			}
			catch (Exception e) { Report(b, e is TargetInvocationException ? e.InnerException : e); return null; }
		}

		static void Report(MonoBehaviour b, Exception e)
		{
			// Each distinct line is logged once per scene, since errors is cleared on load; Unity
			// logs every exception.
			string line = e.GetType().Name + " in " + b.GetType().Name + ": " + e.Message;
			if (errors.Add(line)) Debug.LogError(line);
		}

		// Prints a line; a line the same as the one before is not printed again.
		internal static void Print(string line)
		{
			if (line == lastLine) return;
			lastLine = line;
			Console.WriteLine(line);
		}
	}
}

// Stand-in for the core of the Unity engine (UnityEngine): objects, components, the frame loop and the
// engine services that the game's scripts call. Not a rebuild of Unity: only those members, behaving
// as Unity documents where a script relies on it. Engine.Frame and Engine.Reset let the host (the
// example, the tests) play Unity's part: it builds a scene's objects and runs its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Alive(Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			return Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return Alive(o);
		}

		public override bool Equals(object other) {
			return other is Object o ? this == o : other == null && !Alive(this);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public override string ToString() {
			return name + " (" + GetType().FullName + ")";
		}

		/// <summary>
		/// Copies the object with its children and components; Awake runs on the copy when it is active.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object {
			if (original is GameObject go)
				return (T)(Object)go.Clone(null);
			Component c = (Component)(Object)original;
			return (T)(Object)c.gameObject.Clone(null).components[c.gameObject.components.IndexOf(c)];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object copy = Instantiate(original);
			Transform t = copy is GameObject go ? go.transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj, float t = 0f) {
			if (t > 0f)
				Engine.Schedule(obj, null, t, () => Destroy(obj));
			else if (obj is GameObject go)
				go.DestroyHierarchy();
			else if (obj is Component c && Alive(c)) {
				Engine.Disabling(c);
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static Object FindObjectOfType(Type type) {
			return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (value == activeSelf)
				return;
			if (!value && activeInHierarchy)
				foreach (Component c in Hierarchy().SelectMany(go => go.components).ToList())
					Engine.Disabling(c);
			activeSelf = value;
			if (value && activeInHierarchy)
				foreach (GameObject go in Hierarchy().ToList())
					go.Wake();
		}

		/// <summary>
		/// This object and its descendants through active children.
		/// </summary>
		IEnumerable<GameObject> Hierarchy() {
			yield return this;
			foreach (Transform child in transform.children.ToList())
				if (child.gameObject.activeSelf)
					foreach (GameObject go in child.gameObject.Hierarchy())
						yield return go;
		}

		void Wake() {
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
				Engine.Awake(m);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m && activeInHierarchy)
				Engine.Awake(m);
			return c;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(go => go.activeInHierarchy && go.name == name);
		}

		public static GameObject FindWithTag(string tag) {
			return Engine.objects.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
		}

		/// <summary>
		/// Calls the named method on every MonoBehaviour of this object, enabled or not, as Unity delivers
		/// SendMessage and the physics messages; an inactive object receives nothing.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(m, methodName, value);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject Clone(Transform parent) {
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, activeSelf = false };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			copy.transform.parent = parent;
			foreach (Component c in components.Skip(1))
				copy.components.Add(c.CloneFor(copy));
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Clone(copy.transform);
			copy.SetActive(activeSelf);
			return copy;
		}

		internal void DestroyHierarchy() {
			if (destroyed)
				return;
			foreach (Transform child in transform.children.ToList())
				child.gameObject.DestroyHierarchy();
			foreach (Component c in components.ToList())
				Destroy(c);
			transform.parent = null;
			destroyed = true;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		public void SendMessage(string methodName) {
			gameObject.SendMessage(methodName);
		}

		internal virtual Component CloneFor(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (!value)
					Engine.Disabling(this);
				isEnabled = value;
			}
		}

		internal override Component CloneFor(GameObject owner) {
			Behaviour copy = (Behaviour)base.CloneFor(owner);
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object message) {
			Debug.Log(message);
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(this, routine);
		}

		public void Invoke(string methodName, float time) {
			Engine.Schedule(this, methodName, time, () => Engine.Call(this, methodName, null));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.Schedule(this, methodName, time, () => {
				Engine.Call(this, methodName, null);
				InvokeRepeating(methodName, repeatRate, repeatRate);
			});
		}

		public void CancelInvoke(string methodName) {
			Engine.Cancel(this, methodName);
		}
	}

	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public IEnumerator GetEnumerator() {
			return children.ToList().GetEnumerator();
		}

		public void LookAt(Transform target) {
			rotation = Quaternion.LookRotation(target.position - position);
		}

		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The frame loop: the one piece of the host's part that the stand-in keeps.
	/// </summary>
	public static class Engine {
		class Timer {
			public Object owner;
			public string name;
			public double due;
			public int frame;
			public Action run;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static double time;
		static int frame;
		internal static bool levelLoading;
		internal static event Action Resetting;

		/// <summary>
		/// Advances one frame by the given seconds: Start for scripts not yet started, Update, then the
		/// invokes and coroutines that are due, then the scene change that Application.LoadLevel asked for.
		/// </summary>
		public static void Frame(float seconds) {
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour m in Running())
				if (!m.started && IsRunning(m)) {
					m.started = true;
					Call(m, "Start", null);
				}
			foreach (MonoBehaviour m in Running())
				if (m.started && IsRunning(m))
					Call(m, "Update", null);
			for (Timer t; (t = timers.Where(x => x.frame < frame && x.due <= time).OrderBy(x => x.due).FirstOrDefault()) != null; ) {
				timers.Remove(t);
				if (!(t.owner is Component c && c.destroyed))
					t.run();
			}
			if (levelLoading) {
				levelLoading = false;
				foreach (GameObject go in objects.Where(go => go.transform.parent == null && !go.kept).ToList())
					go.DestroyHierarchy();
			}
		}

		/// <summary>
		/// Clears the scene, the timers, the clock and PlayerPrefs, as a fresh start of the game would.
		/// </summary>
		public static void Reset() {
			foreach (GameObject go in objects.Where(go => go.transform.parent == null).ToList())
				go.DestroyHierarchy();
			timers.Clear();
			time = 0;
			frame = 0;
			levelLoading = false;
			Time.timeScale = 1f;
			Screen.sleepTimeout = 0;
			PlayerPrefs.DeleteAll();
			Application.Reset();
			Resetting?.Invoke();
		}

		static List<MonoBehaviour> Running() {
			return objects.SelectMany(go => go.components).OfType<MonoBehaviour>().Where(IsRunning).ToList();
		}

		static bool IsRunning(MonoBehaviour m) {
			return !m.destroyed && m.enabled && m.gameObject.activeInHierarchy;
		}

		internal static void Awake(MonoBehaviour m) {
			if (m.awoken)
				return;
			m.awoken = true;
			Call(m, "Awake", null);
		}

		/// <summary>
		/// OnDisable for a behaviour that is switched off, or whose object goes inactive or is destroyed.
		/// </summary>
		internal static void Disabling(Component c) {
			if (c is MonoBehaviour m && m.awoken && m.enabled && m.gameObject.activeInHierarchy && !m.destroyed)
				Call(m, "OnDisable", null);
		}

		/// <summary>
		/// Calls a Unity message method by name, with or without its one argument.
		/// </summary>
		internal static bool Call(MonoBehaviour m, string name, object value) {
			if (!methods.TryGetValue((m.GetType(), name), out MethodInfo method))
				methods[(m.GetType(), name)] = method = m.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			if (method == null)
				return false;
			method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			return true;
		}

		internal static void Schedule(Object owner, string name, float delay, Action run) {
			timers.Add(new Timer { owner = owner, name = name, due = time + delay, frame = frame, run = run });
		}

		internal static void Later(Action run) {
			Schedule(null, null, 0f, run);
		}

		internal static void Cancel(Object owner, string name) {
			timers.RemoveAll(t => ReferenceEquals(t.owner, owner) && t.name == name);
		}

		/// <summary>
		/// Runs a coroutine to its next yield; a coroutine stops once its object is inactive.
		/// </summary>
		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (owner.gameObject.activeInHierarchy && routine.MoveNext())
				Schedule(owner, null, routine.Current is WaitForSeconds w ? w.seconds : 0f, () => Resume(owner, routine));
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum RuntimePlatform {
		OSXPlayer = 1,
		WindowsPlayer = 2,
		LinuxPlayer = 13
	}

	public static class Application {
		public static string loadedLevelName { get; private set; }

		/// <summary>
		/// The last address that OpenURL opened, for the host to read.
		/// </summary>
		public static string openedURL { get; private set; }

		public static RuntimePlatform platform {
			get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
		}

		/// <summary>
		/// There are no scene files: at the end of the frame every object that DontDestroyOnLoad did not
		/// keep is destroyed, and the host builds the next scene's objects.
		/// </summary>
		public static void LoadLevel(string name) {
			Debug.Log("[Application] LoadLevel " + name);
			loadedLevelName = name;
			Engine.levelLoading = true;
		}

		public static void OpenURL(string url) {
			Debug.Log("[Application] OpenURL " + url);
			openedURL = url;
		}

		internal static void Reset() {
			loadedLevelName = openedURL = null;
		}
	}

	/// <summary>
	/// PlayerPrefs kept in memory; a missing or null key, or one saved as another type, gives the default.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key) {
			return key != null && values.TryGetValue(key, out object value) && value is T t ? t : default(T);
		}

		public static int GetInt(string key) {
			return Get<int>(key);
		}

		public static float GetFloat(string key) {
			return Get<float>(key);
		}

		public static string GetString(string key) {
			return Get<string>(key) ?? "";
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static void SetFloat(string key, float value) {
			values[key] = value;
		}

		public static void SetString(string key, string value) {
			values[key] = value;
		}

		public static void Save() {
		}

		public static void DeleteAll() {
			values.Clear();
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color) {
		}
	}

	public static class Screen {
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute {
		public SpaceAttribute(float height) {
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute {
		public TooltipAttribute(string tooltip) {
		}
	}
}

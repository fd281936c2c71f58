// Stand-in for the core of the Unity engine (not the real engine): objects, components, the
// MonoBehaviour life cycle, Invoke and coroutines, Time, scene loading and Resources, driven one
// frame at a time by the host (player/) and the tests through UnityEngine.Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		internal bool isAsset;
		string objName = "";
		static int nextId;
		readonly int id = ++nextId;

		public virtual string name { get { return objName; } set { objName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }
		public static void DestroyObject(Object obj, float t = 0f) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
		public static Object Instantiate(Object original) { return Engine.Clone(original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Engine.Clone(original);
			Transform t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return copy;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		/// <summary>
		/// Only components are searched. Asked for typeof(GameObject), this stub returns none,
		/// whereas Unity returns the active GameObjects.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components)
				.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool keepOnLoad;
		internal bool placeholder, disableScripts;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			Engine.Register(this);
			AddInternal(typeof(Transform));
			foreach (Type t in types) AddComponent(t);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value)
		{
			if (value == activeSelfValue) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
		}

		Component AddInternal(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = AddInternal(type);
			if (disableScripts && c is Behaviour b) b.enabledValue = false;
			// A missing prefab's script gets its fields, and their scripts theirs, as a scene's do.
			if (placeholder) Engine.FillFields(c, 1);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			// On a placeholder, a missing component of a concrete type is added when asked for.
			// Unity returns null for it.
			Component c = components.FirstOrDefault(x => type.IsInstanceOfType(x) && !x.destroyed);
			if (c == null && placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) c = AddComponent(type);
			return c;
		}
		public T[] GetComponents<T>() { return components.Where(x => x is T && !x.destroyed).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Engine.Tree(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
		}

		public static GameObject Find(string name)
		{
			string path = name.TrimStart('/');
			foreach (GameObject g in Engine.Live())
				if (g.activeInHierarchy && Engine.Matches(g, path, name.StartsWith("/"))) return g;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// An undefined tag just gives an empty result here; Unity throws for a tag that is not in
		/// its tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(g => g.activeInHierarchy && g.tag == tag).ToArray(); }

		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Engine.Send(this, method, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}
		public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool any = false;
			foreach (GameObject g in Engine.Tree(this).ToList()) if (g.activeInHierarchy) any |= Engine.Send(g, method, value);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + method + " has no receiver!");
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Renderer renderer { get { return go.renderer; } }
		public ParticleSystem particleSystem { get { return go.GetComponent<ParticleSystem>(); } }
		public Camera camera { get { return go.GetComponent<Camera>(); } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage(method, value, options); }
		public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.BroadcastMessage(method, value, options); }
		public void BroadcastMessage(string method, SendMessageOptions options) { go.BroadcastMessage(method, null, options); }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (value == enabledValue) return;
				enabledValue = value;
				if (this is MonoBehaviour mb && mb.awoken && go.activeInHierarchy) Engine.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return enabledValue && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string method, float time) { Engine.AddInvoke(this, method, time, -1f); }
		public void InvokeRepeating(string method, float time, float repeatRate) { Engine.AddInvoke(this, method, time, repeatRate); }
		public void CancelInvoke(string method) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == method); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.done = true; Engine.coroutines.Remove(routine); } }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentValue; } set { SetParent(value, true); } }
		public void SetParent(Transform value, bool worldPositionStays = true)
		{
			if (value == parentValue) return;
			bool was = go.activeInHierarchy;
			Vector3 p = position, s = lossyScale; Quaternion r = rotation;
			parentValue?.children.Remove(this);
			parentValue = value;
			value?.children.Add(this);
			if (worldPositionStays)
			{
				position = p; rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
			if (was != go.activeInHierarchy) Engine.ActiveChanged(go, !was);
		}
		static float Div(float a, float b) { return b == 0f ? a : a / b; }

		public Transform root { get { Transform t = this; while (t.parentValue != null) t = t.parentValue; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform p = t;
				t = t.children.FirstOrDefault(c => c.go.name == part && !c.go.destroyed);
				// A placeholder has the children the code looks for, as the missing object would have had.
				if (t == null && p.go.placeholder) { GameObject g = new GameObject(part); g.placeholder = true; g.transform.SetParent(p, false); t = g.transform; }
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }

		public Vector3 lossyScale { get { Vector3 ps = parentValue == null ? Vector3.one : parentValue.lossyScale; return Vector3.Scale(ps, localScale); } }
		public Vector3 position
		{
			get { return parentValue == null ? localPosition : parentValue.TransformPoint(localPosition); }
			set { localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}
		public Matrix4x4 worldToLocalMatrix { get { return Matrix4x4.TRS(position, rotation, lossyScale).inverse; } }
		public void Rotate(Vector3 euler) { localRotation = localRotation * Quaternion.Euler(euler); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float wakeTime;
		internal bool atEndOfFrame, done;
		internal Coroutine waitFor;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		/// <summary>
		/// Advances one FrameTime per stepped frame along with the rest of the clock. Unity reads
		/// the real time elapsed since the player started.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount { get; internal set; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; } = "";
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		/// <summary>
		/// A path with no asset still gives a result here. Untyped, GameObject and component loads
		/// without a registered prefab get a blank, inactive placeholder GameObject, or its
		/// component. Other types get a new empty instance, such as a TextAsset with empty text.
		/// Unity returns null for a missing asset.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			string key = type.FullName + ":" + path;
			if (cache.TryGetValue(key, out Object cached)) return cached;
			Object asset;
			string dir = Path.GetDirectoryName(Path.Combine(Folder, path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			// Untyped, Unity gives the asset's own type: what lies in a Material folder is a material.
			if (file == null && type == typeof(Object) && path.Split('/').Contains("Material")) type = typeof(Material);
			if (file != null && (type == typeof(Object) || type == typeof(TextAsset)))
				asset = new TextAsset { text = File.ReadAllText(file) };
			else if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject g = Engine.BuildPrefab(path);
				if (g == null)
				{
					g = new GameObject(Path.GetFileName(path));
					g.activeSelfValue = false;
					g.placeholder = true;
				}
				g.isAsset = true;
				asset = typeof(Component).IsAssignableFrom(type) ? g.GetComponent(type) : g;
			}
			else asset = (Object)Activator.CreateInstance(type, true);
			asset.name = Path.GetFileName(path);
			asset.isAsset = true;
			return cache[key] = asset;
		}
		/// <summary>
		/// Does nothing, and the Resources cache keeps the asset. Unity frees the asset's memory
		/// and reloads it from disk when it is used again.
		/// </summary>
		public static void UnloadAsset(Object asset) { }
	}

	public static class Application
	{
		/// <summary>
		/// A relative folder named "save", so it resolves against the process's working directory;
		/// Unity gives an absolute, platform-dependent folder.
		/// </summary>
		public static string persistentDataPath = "save";
		public static string loadedLevelName { get { return Engine.Scene; } }
		/// <summary>
		/// English unless the host sets another value; Unity reports the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static bool isQuitting { get; internal set; }
		public static void LoadLevel(string name) { Engine.pendingLoad = name; Engine.pendingAdditive = false; }
		public static void LoadLevelAdditive(string name) { Engine.pendingLoad = name; Engine.pendingAdditive = true; }
		/// <summary>
		/// Only logs the URL; Unity hands it to the platform to open.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		/// <summary>
		/// Only sets isQuitting, which stops RunSeconds from stepping further. No script gets
		/// OnApplicationQuit, which Unity sends before the player closes.
		/// </summary>
		public static void Quit() { isQuitting = true; }
	}

	/// The host's side of the stand-in engine: scene registration and the frame loop.
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		public const int PlaceholderArrayLength = 12;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		static readonly List<(Object obj, float time)> toDestroy = new List<(Object, float)>();
		static List<Component> loading;
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static string pendingLoad;
		static float fixedTime;
		internal static bool pendingAdditive;
		public static string Scene { get; private set; } = "";

		internal class InvokeEntry { public MonoBehaviour owner; public string method; public float time, repeat; }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		/// A prefab whose scripts the host knows (what Unity reads from the prefab file): build makes its
		/// root object. Resources.Load builds it once as an inactive template; fields still empty then
		/// get placeholders, as in a scene. Any other prefab path stays a blank placeholder.
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = build; }
		/// True for the stand-ins of scene objects and prefabs that are not here (and their copies).
		public static bool IsPlaceholder(GameObject g) { return g.placeholder; }

		/// Drops every object, Invoke, coroutine and cached asset, and starts time from zero.
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			objects.Clear(); toStart.Clear(); toDestroy.Clear(); invokes.Clear(); coroutines.Clear();
			Resources.cache.Clear(); scenes.Clear(); prefabs.Clear(); leftEmpty.Clear();
			pendingLoad = null; Scene = ""; loading = null; mainThread.Clear();
			Time.time = Time.unscaledTime = Time.deltaTime = Time.unscaledDeltaTime = fixedTime = 0f; Time.timeScale = 1f; Time.frameCount = 0;
			Application.isQuitting = false;
			PlayerPrefs.Reload();
			Random.InitState(0);
			UniAndroidPermission.Reset();
			Unibiller.Reset();
			Localization.Reset();
		}

		/// Loads a scene now (Application.LoadLevel takes effect at the end of the frame).
		public static void LoadLevel(string name, bool additive = false)
		{
			if (!scenes.TryGetValue(name, out Action build)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered."); return; }
			if (!additive)
			{
				foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keepOnLoad && !g.isAsset).ToList()) DestroyNow(g);
				Scene = name;
			}
			loading = new List<Component>();
			try { build(); }
			finally
			{
				List<Component> added = loading;
				loading = null;
				foreach (Component c in added) FillFields(c, 0, added);
				foreach (Component c in added) Added(c);
			}
		}

		internal static GameObject BuildPrefab(string path)
		{
			if (!prefabs.TryGetValue(path, out Func<GameObject> build)) return null;
			GameObject g = null;
			List<Component> outer = loading;
			loading = new List<Component>();
			try { g = build(); g.activeSelfValue = false; g.isAsset = true; }
			finally
			{
				List<Component> added = loading;
				loading = outer;
				if (g != null) foreach (Component c in added) FillFields(c, 0, added);
			}
			return g;
		}

		/// The game's thread. A task continuation that a script asks for (the server's ContinueWith) is
		/// queued here and run on this thread at the next frame, so a run does not depend on pool threads.
		sealed class MainThread : System.Threading.Tasks.TaskScheduler
		{
			readonly Queue<System.Threading.Tasks.Task> queue = new Queue<System.Threading.Tasks.Task>();
			protected override void QueueTask(System.Threading.Tasks.Task task) { lock (queue) queue.Enqueue(task); }
			protected override bool TryExecuteTaskInline(System.Threading.Tasks.Task task, bool queued) { return false; }
			protected override IEnumerable<System.Threading.Tasks.Task> GetScheduledTasks() { lock (queue) return queue.ToArray(); }
			internal void Clear() { lock (queue) queue.Clear(); }
			internal void RunQueued()
			{
				while (true)
				{
					System.Threading.Tasks.Task task;
					lock (queue) { if (queue.Count == 0) return; task = queue.Dequeue(); }
					TryExecuteTask(task);
				}
			}
		}
		static readonly MainThread mainThread = new MainThread();

		/// Runs one host command on the game's thread.
		public static T OnMainThread<T>(Func<T> command)
		{
			System.Threading.Tasks.Task<T> task = new System.Threading.Tasks.Task<T>(command);
			task.Start(mainThread);
			mainThread.RunQueued();
			return task.GetAwaiter().GetResult();
		}

		public static void RunSeconds(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
			for (int i = 0; i < frames && !Application.isQuitting; i++) Step();
		}

		/// One frame: Start for new scripts, due Invokes, coroutines, Update, LateUpdate, end of frame.
		public static void Step()
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = FrameTime;
			Time.unscaledTime += FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			mainThread.RunQueued();
			RunStarts();
			// FixedUpdate runs once per fixedDeltaTime of game time (none while timeScale is 0), with
			// deltaTime reading fixedDeltaTime there, as in Unity.
			float frameDelta = Time.deltaTime;
			Time.deltaTime = Time.fixedDeltaTime;
			for (; fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f; fixedTime += Time.fixedDeltaTime)
				foreach (MonoBehaviour mb in Active()) Call(mb, "FixedUpdate");
			Time.deltaTime = frameDelta;
			foreach (InvokeEntry i in invokes.Where(i => i.time <= Time.time + 1e-5f).ToList())
			{
				if (!invokes.Contains(i)) continue;
				if (i.repeat >= 0f) i.time += Math.Max(i.repeat, FrameTime); else invokes.Remove(i);
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				MethodInfo m = FindMethod(i.owner.GetType(), i.method);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Guard(() => m.Invoke(i.owner, null));
			}
			// Coroutines waiting on a frame or on WaitForSeconds resume here, before Update. Unity
			// resumes them after Update and before LateUpdate.
			foreach (Coroutine c in coroutines.Where(c => !c.atEndOfFrame).ToList()) Resume(c);
			foreach (MonoBehaviour mb in Active()) Call(mb, "Update");
			foreach (MonoBehaviour mb in Active()) Call(mb, "LateUpdate");
			foreach (Coroutine c in coroutines.Where(c => c.atEndOfFrame).ToList()) { c.atEndOfFrame = false; Resume(c); }
			foreach (var d in toDestroy.Where(d => d.time <= Time.time + 1e-5f).ToList()) { toDestroy.Remove(d); DestroyNow(d.obj); }
			if (pendingLoad != null) { string n = pendingLoad; pendingLoad = null; LoadLevel(n, pendingAdditive); }
		}

		static IEnumerable<MonoBehaviour> Active()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
				.Where(mb => mb.enabledValue && mb.started && !mb.destroyed).ToList();
		}

		static void RunStarts()
		{
			while (toStart.Count > 0)
			{
				List<MonoBehaviour> now = toStart.Where(mb => mb.isActiveAndEnabled && !mb.destroyed).ToList();
				toStart.RemoveAll(mb => now.Contains(mb) || mb.destroyed);
				if (now.Count == 0) return;
				foreach (MonoBehaviour mb in now)
				{
					mb.started = true;
					MethodInfo m = FindMethod(mb.GetType(), "Start");
					if (m != null) Guard(() => { if (m.Invoke(mb, null) is IEnumerator e) StartCoroutine(mb, e); });
				}
			}
		}

		internal static void Register(GameObject g) { objects.Add(g); }
		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && !g.isAsset && !IsTemplate(g)).ToList(); }
		static bool IsTemplate(GameObject g) { return g.transform.root.gameObject.isAsset; }
		public static IEnumerable<GameObject> Roots() { return Live().Where(g => g.transform.parent == null); }
		internal static IEnumerable<GameObject> Tree(GameObject g)
		{
			yield return g;
			foreach (Transform c in g.transform.children.ToList()) foreach (GameObject d in Tree(c.gameObject)) yield return d;
		}
		internal static bool Matches(GameObject g, string path, bool rooted)
		{
			string[] parts = path.Split('/');
			Transform t = g.transform;
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.gameObject.name != parts[i]) return false;
			return !rooted || t == null;
		}

		internal static void Added(Component c)
		{
			if (loading != null) { loading.Add(c); return; }
			if (c is MonoBehaviour mb && c.go.activeInHierarchy) Wake(mb);
		}
		static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabledValue && !mb.destroyed) Call(mb, "OnEnable");
			toStart.Add(mb);
		}
		internal static void ActiveChanged(GameObject g, bool nowActive)
		{
			foreach (GameObject d in Tree(g).ToList())
			{
				if (d != g && !d.activeSelfValue) continue;
				foreach (MonoBehaviour mb in d.components.OfType<MonoBehaviour>().ToList())
				{
					if (nowActive) { if (!mb.awoken) Wake(mb); else if (mb.enabledValue) Call(mb, "OnEnable"); }
					else if (mb.awoken)
					{
						coroutines.RemoveAll(c => c.owner == mb);
						if (mb.enabledValue) Call(mb, "OnDisable");
					}
				}
			}
		}

		internal static void Destroy(Object obj, float t)
		{
			if (!ReferenceEquals(obj, null)) toDestroy.Add((obj, Time.time + t));
		}
		/// <summary>
		/// A Transform passed here is only marked destroyed and stays on its GameObject. Unity
		/// refuses to destroy a Transform and logs an error.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (Transform c in g.transform.children.ToList()) DestroyNow(c.gameObject);
				bool active = g.activeInHierarchy;
				foreach (Component c in g.components.ToList()) Remove(c, active);
				g.transform.parent?.children.Remove(g.transform);
				g.destroyed = true;
				objects.Remove(g);
			}
			else if (obj is Component c && !(obj is Transform)) { Remove(c, c.go.activeInHierarchy); c.go.components.Remove(c); }
			else obj.destroyed = true;
		}
		static void Remove(Component c, bool active)
		{
			if (c is MonoBehaviour mb && mb.awoken)
			{
				if (active && mb.enabledValue) Call(mb, "OnDisable");
				Call(mb, "OnDestroy");
			}
			c.destroyed = true;
			invokes.RemoveAll(i => i.owner == c);
			coroutines.RemoveAll(k => k.owner == c);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + time, repeat = repeat });
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner };
			if (!owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				c.done = true;
				return c;
			}
			c.stack.Push(routine);
			coroutines.Add(c);
			Resume(c);
			return c;
		}
		static void Resume(Coroutine c)
		{
			if (c.done || !coroutines.Contains(c)) return;
			if (c.waitFor != null) { if (!c.waitFor.done) return; c.waitFor = null; }
			if (Time.time + 1e-5f < c.wakeTime) return;
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool more = false;
				Guard(() => more = top.MoveNext());
				if (!coroutines.Contains(c)) return;
				if (!more) { c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) c.wakeTime = Time.time + w.seconds;
				else if (y is WaitForEndOfFrame) c.atEndOfFrame = true;
				else if (y is Coroutine other && !other.done) c.waitFor = other;
				return;
			}
			c.done = true;
			coroutines.Remove(c);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		public static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			MethodInfo m = null;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}
		internal static void Call(MonoBehaviour mb, string message)
		{
			MethodInfo m = FindMethod(mb.GetType(), message);
			if (m != null && m.GetParameters().Length == 0) Guard(() => m.Invoke(mb, null));
		}
		internal static bool Send(GameObject g, string method, object value)
		{
			bool any = false;
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = FindMethod(mb.GetType(), method);
				if (m == null || mb.destroyed) continue;
				any = true;
				Guard(() => m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value }));
			}
			return any;
		}
		/// Runs one call of a script; an exception is logged and the frame goes on, as in Unity.
		public static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
		}

		static readonly List<(Component c, string field)> leftEmpty = new List<(Component, string)>();
		/// A field that the scene leaves empty (None in the Inspector): it gets no placeholder.
		public static void LeaveEmpty(Component c, string field) { leftEmpty.Add((c, field)); }

		/// Gives each field that the scene would fill, and that is still empty, a placeholder.
		internal static void FillFields(Component c, int depth, List<Component> scene = null)
		{
			if (depth > 2) return;
			foreach (FieldInfo f in Fields(c.GetType()))
			{
				if (leftEmpty.Any(e => ReferenceEquals(e.c, c) && e.field == f.Name)) continue;
				Type ft = f.FieldType;
				object v = f.GetValue(c);
				if (ft == typeof(string)) { if (v == null) f.SetValue(c, ""); }
				else if (ft.IsArray)
				{
					Type et = ft.GetElementType();
					Array a = (Array)v;
					if (!typeof(Object).IsAssignableFrom(et)) { if (a == null) f.SetValue(c, Array.CreateInstance(et, 0)); continue; }
					if (a == null || a.Length == 0) a = Array.CreateInstance(et, PlaceholderArrayLength);
					for (int i = 0; i < a.Length; i++) if (a.GetValue(i) == null) a.SetValue(Placeholder(c, et, f.Name + i, depth, scene), i);
					f.SetValue(c, a);
				}
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) { if (v == null) f.SetValue(c, Activator.CreateInstance(ft)); }
				else if (typeof(Object).IsAssignableFrom(ft) && (v == null || (v is Object o && o.destroyed)))
					f.SetValue(c, Placeholder(c, ft, f.Name, depth, scene));
			}
		}
		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsNotSerialized && !f.IsDefined(typeof(HideInInspector)))
						yield return f;
		}
		static Object Placeholder(Component owner, Type type, string name, int depth, List<Component> scene)
		{
			if (type.IsAbstract) return null;
			if (typeof(Component).IsAssignableFrom(type))
			{
				// Only a component the scene has once is taken for the field (a controller, a list); a
				// type the scene has several of (labels, sprites, tweens) gives no clue which is meant.
				// A prefab copied at run time takes the live scene's one game script of that type (its
				// controller), rather than a stand-in copy whose Awake would run a second controller.
				IEnumerable<Component> pool = scene ?? (type.Assembly != typeof(Engine).Assembly ? Live().SelectMany(g => g.components) : null);
				Component[] existing = pool?.Where(x => x.GetType() == type && x.GetType() != typeof(Transform) && !x.go.placeholder && !x.destroyed).Take(2).ToArray();
				if (existing != null && existing.Length == 1) return existing[0];
			}
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject g = new GameObject(name);
				g.placeholder = true;
				g.transform.SetParent(owner.transform, false);
				if (type == typeof(GameObject)) return g;
				if (type == typeof(Transform)) return g.transform;
				// A scene-field placeholder of one of the game's own scripts is added disabled: the
				// scene's real object and its settings are not here, so it does not run by itself.
				g.placeholder = false;
				g.disableScripts = type.Assembly != typeof(Engine).Assembly;
				Component pc = g.AddComponent(type);
				g.placeholder = true;
				g.disableScripts = false;
				FillFields(pc, depth + 1, scene);
				return pc;
			}
			if (type == typeof(Object)) return null;
			Object asset = (Object)Activator.CreateInstance(type, true);
			asset.name = name;
			asset.isAsset = true;
			return asset;
		}
		/// Instantiate: a copy of the object and its children, with each component's fields copied and
		/// references into the copied hierarchy pointed at the copies.
		internal static Object Clone(Object original)
		{
			if (original is GameObject g) return CloneTree(g, null);
			if (original is Component c) { GameObject copy = CloneTree(c.go, null); return copy.components[c.go.components.IndexOf(c)]; }
			Object o = (Object)memberwiseClone.Invoke(original, null);
			typeof(Object).GetField("id", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, 0);
			return o;
		}
		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static GameObject CloneTree(GameObject source, Transform parent)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<(Component from, Component to)> pairs = new List<(Component, Component)>();
			List<Component> loadingBefore = loading;
			loading = new List<Component>();
			GameObject root = Copy(source, map, pairs, true);
			foreach (var p in pairs) CopyFields(p.from, p.to, map);
			List<Component> added = loading;
			loading = loadingBefore;
			if (parent != null) root.transform.SetParent(parent, false);
			foreach (Component c in added) Added(c);
			return root;
		}
		static GameObject Copy(GameObject s, Dictionary<Object, Object> map, List<(Component, Component)> pairs, bool top)
		{
			GameObject d = new GameObject(top ? s.name + "(Clone)" : s.name);
			d.tag = s.tag; d.layer = s.layer; d.placeholder = s.placeholder;
			d.activeSelfValue = top && s.isAsset || s.activeSelfValue;
			map[s] = d; map[s.transform] = d.transform;
			d.transform.localPosition = s.transform.localPosition;
			d.transform.localRotation = s.transform.localRotation;
			d.transform.localScale = s.transform.localScale;
			foreach (Component c in s.components.Skip(1).Where(c => !c.destroyed))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = d;
				d.components.Add(n);
				map[c] = n;
				pairs.Add((c, n));
				loading.Add(n);
			}
			foreach (Transform ch in s.transform.children.ToList())
				Copy(ch.gameObject, map, pairs, false).transform.SetParent(d.transform, false);
			return d;
		}
		/// <summary>
		/// Every instance field is copied, private and non-serialized ones included, with
		/// references into the copied tree remapped. Unity's Instantiate copies only serialized
		/// fields; the rest start at their initial values.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (t == typeof(MonoBehaviour) || t == typeof(Behaviour)) { if (f.Name == "enabledValue") f.SetValue(to, f.GetValue(from)); continue; }
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
			if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in list) copy.Add(Remap(x, map));
				return copy;
			}
			return v;
		}
	}
}

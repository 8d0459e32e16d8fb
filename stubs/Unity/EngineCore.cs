// Stand-in for the engine's object model (Unity): objects with the engine's fake null, game objects,
// components, behaviours with Awake/OnEnable/Start/Update, messages, coroutines and invokes, and the
// frame loop that runs them. Written from the calls in src/ so that the scripts run headless.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// Components that show something implement it; the player's `screen` prints the text.
	public interface IScreenShow { string ScreenText { get; } }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }

	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Unity's Object.ToString gives the name followed by the type in brackets, as in "Cube
		/// (UnityEngine.GameObject)"; this stub gives only the name.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Engine.Instantiate(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Instantiate(original, position, rotation); }
		public static void Destroy(Object o) { Destroy(o, 0); }
		public static void Destroy(Object o, float t) { if (!IsNull(o)) Engine.destroyQueue.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component != null ? ((Component)o).gameObject : null);
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, inWorld, keepOnLoad;
		Transform t;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			inWorld = Engine.building == 0;
			t = new Transform();
			t.owner = this;
			components.Add(t);
			if (inWorld) Engine.objects.Add(this);
		}

		public Transform transform { get { return t; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (t.parent == null || t.parent.gameObject.activeInHierarchy); } }
		public int layer;
		public string tag = "Untagged";

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (inWorld && was != activeInHierarchy) Engine.ActivationChanged(this, !was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = Engine.NewComponent(type, this);
			if (inWorld && activeInHierarchy && Engine.suspendWake == 0) Engine.Wake(c);
			return c;
		}
		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		public T GetComponentInChildren<T>() where T : class
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			List<T> list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> list, bool includeInactive) where T : class
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.components) if (c is T && !c.destroyed) list.Add(c as T);
			foreach (Transform child in go.t.children.ToArray()) Collect(child.gameObject, list, includeInactive);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		/// <summary>
		/// The options argument is ignored here, so a message that no component handles passes
		/// silently; Unity logs an error in that case when RequireReceiver is given, and the
		/// shorter overloads above pass RequireReceiver.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (destroyed) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Engine.Call(c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (go.name == name) return go;
				if (name.Contains("/") && go.t.parent == null && name.StartsWith(go.name + "/"))
				{
					Transform found = go.t.FindChild(name.Substring(go.name.Length + 1));
					if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awake;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public Collider collider { get { return owner.GetComponent<Collider>(); } }
		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : class { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return owner.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class { return owner.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awake && owner.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal float resumeAt, steppedAt;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines) if (c.methodName == methodName) c.done = true;
		}
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines) c.done = true; }

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate }); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	// The frame loop and the bookkeeping behind the object model.
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		internal static int building, suspendWake;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static string pendingScene;
		internal static AsyncOperation pendingAsync;
		public static bool quit;
		public static System.Text.StringBuilder output = new System.Text.StringBuilder();

		internal class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

		public static void Print(string line)
		{
			lock (output) output.Append(line).Append('\n');
			Console.WriteLine(line);
		}

		// Forgets every object and timer; used before a fresh start of the player.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			objects.Clear(); behaviours.Clear(); destroyQueue.Clear(); invokes.Clear();
			pendingScene = null; pendingAsync = null; quit = false; building = 0;
			Time.Reset(); Input.Reset(); PlayerPrefs.Reload(); Resources.cache.Clear();
			lock (output) output.Clear();
		}

		// As the engine does, a script's exception is logged and the frame goes on.
		internal static void Report(Exception e)
		{
			string at = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Print("exception: " + e.GetType().Name + ": " + e.Message + " " + at);
		}

		static Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; if (m.GetParameters().Length == 0) break; }
			methodCache[key] = found;
			return found;
		}

		internal static void Call(Component c, string name, object value)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return;
			ParameterInfo[] ps = m.GetParameters();
			object result;
			try { result = m.Invoke(c, ps.Length == 0 ? null : new object[] { value }); }
			catch (TargetInvocationException e) { Report(e.InnerException); return; }
			if (result is IEnumerator && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, (IEnumerator)result, null);
		}

		internal static Component NewComponent(Type type, GameObject go)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = go;
			go.components.Add(c);
			if (c is MonoBehaviour && go.inWorld) behaviours.Add((MonoBehaviour)c);
			return c;
		}

		internal static void Wake(Component c)
		{
			if (c.awake || c.destroyed) return;
			c.awake = true;
			Call(c, "Awake", null);
			if (c is Behaviour && ((Behaviour)c).enabled && c.gameObject.activeInHierarchy) Call(c, "OnEnable", null);
		}

		// Awake (first time) and OnEnable for a tree that just became active; OnDisable when it went inactive.
		internal static void ActivationChanged(GameObject go, bool nowActive, bool root = true)
		{
			if (!root && !go.activeSelf) return;
			foreach (Component c in go.components.ToArray())
			{
				if (nowActive)
				{
					if (!c.awake) Wake(c);
					else if (c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnEnable", null);
				}
				else if (c is MonoBehaviour)
				{
					if (c.awake && ((Behaviour)c).enabled) Call(c, "OnDisable", null);
					foreach (Coroutine co in ((MonoBehaviour)c).coroutines) co.done = true;
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) ActivationChanged(child.gameObject, nowActive, false);
		}

		internal static void WakeTree(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform child in go.transform.children.ToArray()) WakeTree(child.gameObject);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine { owner = owner, methodName = name };
			co.stack.Push(routine);
			owner.coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.waitingFor = null;
			co.steppedAt = Time.realtimeSinceStartup;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { co.done = true; Report(e); return; }
				if (co.done) return;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				else co.resumeAt = -1;
				co.waitingFor = y ?? co;
				return;
			}
		}

		static bool Ready(Coroutine co)
		{
			object w = co.waitingFor;
			if (w is WaitForSeconds) return Time.time >= co.resumeAt - 1e-4f;
			if (w is Coroutine && w != co) return ((Coroutine)w).done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return true;
		}

		static bool Alive(MonoBehaviour b) { return !b.destroyed && !b.owner.destroyed; }
		static bool Runs(MonoBehaviour b) { return Alive(b) && b.awake && b.enabled && b.owner.activeInHierarchy; }

		// One frame: Start, Update, animators, invokes, coroutines, then destruction and scene switch.
		public static void Frame()
		{
			Time.Advance();
			MonoBehaviour[] snapshot = behaviours.ToArray();
			foreach (MonoBehaviour b in snapshot)
				if (Runs(b) && !b.started) { b.started = true; Call(b, "Start", null); }
			foreach (MonoBehaviour b in snapshot)
				if (Runs(b) && b.started) Call(b, "Update", null);
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is Animator && ((Animator)c).enabled) ((Animator)c).Advance();
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || Time.time < i.at - 1e-4f) continue;
				if (!Alive(i.owner)) { invokes.Remove(i); continue; }
				if (i.repeat < 0) invokes.Remove(i); else i.at += i.repeat;
				Call(i.owner, i.method, null);
			}
			foreach (MonoBehaviour b in snapshot)
			{
				if (!Alive(b)) continue;
				foreach (Coroutine co in b.coroutines.ToArray())
					if (!co.done && co.waitingFor != null && co.steppedAt < Time.realtimeSinceStartup && Ready(co)) Step(co);
				b.coroutines.RemoveAll(co => co.done);
			}
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
			{
				if (Time.time < d.Value - 1e-4f) continue;
				destroyQueue.Remove(d);
				DestroyNow(d.Key);
			}
			if (pendingAsync != null && pendingAsync.allowSceneActivation)
			{
				pendingScene = pendingAsync.scene;
				pendingAsync.isDone = true;
				pendingAsync = null;
			}
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
				SceneLoader.LoadScene(scene);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = o as Component;
				if (c == null) { o.destroyed = true; return; }
				c.destroyed = true;
				c.owner.components.Remove(c);
				Forget(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			go.destroyed = true;
			foreach (Component c in go.components) { c.destroyed = true; Forget(c); }
			objects.Remove(go);
		}

		static void Forget(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			if (b.awake) Call(b, "OnDestroy", null);
			foreach (Coroutine co in b.coroutines) co.done = true;
			behaviours.Remove(b);
			invokes.RemoveAll(i => i.owner == b);
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			// Only GameObjects and Components can be copied here, and any other Object fails this
			// cast; Unity's Instantiate also copies other objects such as a ScriptableObject.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = SceneLoader.Clone(source);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			WakeTree(copy);
			if (original is GameObject) return copy;
			return copy.GetComponent(original.GetType());
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): the object model and the frame loop that run the
// game's scripts as Unity runs them. Not Unity itself; only the members the scripts call, plus the
// host calls in Engine that the example and the tests use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj)
		{
			// Destruction happens at once here, and OnDestroy is never called, nor OnDisable when
			// a lone component is destroyed; Unity defers destruction to the end of the frame and
			// calls both.
			if (obj is GameObject go) Engine.DestroyObject(go);
			else if (obj is Component c && Alive(c)) { Engine.Stop(c); c.destroyed = true; c.gameObject.components.Remove(c); }
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			// Walks up to the root and marks it, so passing a child keeps its whole hierarchy;
			// Unity applies this only to root objects and warns for any other.
			Transform t = obj is GameObject go ? go.transform : ((Component)obj).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.objects.ToList())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T t) return t;
			return null;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be cloned here, and passing a component fails the cast; Unity
			// also clones a component's object and returns the copy's component.
			return (T)(Object)Engine.Clone((GameObject)(Object)original, null);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool self = true, keep;
		public Transform transform;
		public string tag = "Untagged";

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			if (!was && activeInHierarchy) Engine.Wake(this);
			else if (was && !activeInHierarchy) Engine.Sleep(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (activeInHierarchy && !Engine.loading) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}

		public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>() where T : class
		{
			if (!activeInHierarchy) return null;
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToList())
				if (c is MonoBehaviour mb) Engine.Call(mb, methodName, value);
		}

		public static GameObject Find(string name)
		{
			// The name is compared whole, so a name with slashes is not read as a hierarchy path,
			// as Unity reads it.
			return Engine.objects.FirstOrDefault(go => go.activeInHierarchy && go.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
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
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
					Engine.Call(mb, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.scaledTime + time });
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(co);
			Engine.Step(co);
			return co;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine co in Engine.coroutines.Where(c => c.routine == routine).ToList()) co.Stop();
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in Engine.coroutines.Where(c => c.owner == (object)this).ToList()) co.Stop();
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double due;
		internal int frame;
		internal bool done;
		internal void Stop() { done = true; Engine.coroutines.Remove(this); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		public Vector3 position
		{
			// Only local offsets are added up, and the parents' rotation and scale are ignored,
			// where Unity applies them.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		/// <summary>
		/// Angles are added component by component; Unity composes the rotation as a quaternion,
		/// which gives other results once more than one axis is turned.
		/// </summary>
		public void Rotate(Vector3 eulers) { localEulerAngles = localEulerAngles + eulers; }
	}

	/// <summary>
	/// The engine's loop and the host's calls: scenes in build order, frames of a fixed step,
	/// Invoke and coroutines on scaled time, application pause and quit.
	/// </summary>
	public static class Engine
	{
		public const float step = 0.02f;
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static List<Action> later = new List<Action>();
		static Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		internal static bool loading;
		internal static double scaledTime;
		internal static int frameCount;
		internal static int loadedLevel = -1;
		/// <summary>True once Application.Quit has been called; the host ends its loop.</summary>
		public static bool quit;

		internal class Invocation { public MonoBehaviour owner; public string method; public double due; }

		/// <summary>Registers a scene in build order; its builder creates the scene's objects.</summary>
		public static void RegisterScene(string name, Action builder) { scenes.Add(new KeyValuePair<string, Action>(name, builder)); }

		/// <summary>Runs an action at the start of the next frame, whatever the time scale.</summary>
		public static void Later(Action action) { later.Add(action); }

		/// <summary>Finds an object by name, active or not.</summary>
		public static GameObject FindAny(string name) { return objects.FirstOrDefault(go => go.name == name); }

		internal static void LoadLevel(int index)
		{
			loading = true;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) DestroyObject(go);
			loadedLevel = index;
			int first = objects.Count;
			scenes[index].Value();
			loading = false;
			foreach (GameObject go in objects.Skip(first).ToList()) if (go.activeInHierarchy) Wake(go);
		}

		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

		/// <summary>Runs the frames of that many seconds of real time.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / step);
			for (int i = 0; i < frames && !quit; i++) Frame();
		}

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = step * Time.timeScale;
			scaledTime += Time.deltaTime;
			List<Action> now = later;
			later = new List<Action>();
			foreach (Action a in now) a();
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour mb in live)
				if (!mb.started && Runs(mb)) { mb.started = true; Call(mb, "Start", null); }
			Each(live, "FixedUpdate");
			Each(live, "Update");
			foreach (Invocation inv in invokes.Where(i => i.due <= scaledTime + 1e-6).OrderBy(i => i.due).ToList())
			{
				invokes.Remove(inv);
				if (!inv.owner.destroyed) Call(inv.owner, inv.method, null);
			}
			foreach (Coroutine co in coroutines.ToList())
				if (!co.done && co.frame < frameCount && co.due <= scaledTime + 1e-6 && co.owner.gameObject.activeInHierarchy) Step(co);
			Each(live, "LateUpdate");
			Input.Clear();
		}

		/// <summary>Sends OnApplicationPause(paused) to every live object, as the device does.</summary>
		public static void SendPause(bool paused) { Broadcast("OnApplicationPause", paused); }

		internal static void Broadcast(string message, object value)
		{
			foreach (GameObject go in objects.ToList()) if (go.activeInHierarchy) go.SendMessage(message, value);
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		static void Each(List<MonoBehaviour> live, string message)
		{
			foreach (MonoBehaviour mb in live) if (mb.started && Runs(mb)) Call(mb, message, null);
		}

		internal static void Step(Coroutine co)
		{
			if (!co.routine.MoveNext()) { co.Stop(); return; }
			co.frame = frameCount;
			// Any yielded value other than WaitForSeconds, a nested IEnumerator included, waits
			// just one frame; Unity runs a yielded IEnumerator as a nested coroutine and waits
			// until it ends.
			co.due = co.routine.Current is WaitForSeconds w ? scaledTime + w.seconds : 0;
		}

		/// <summary>
		/// Calls a message method by name: the most-derived declaration, public or private. A method
		/// returning IEnumerator runs as a coroutine.
		/// </summary>
		internal static void Call(MonoBehaviour mb, string name, object value)
		{
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null) return;
			object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { value } : null);
			if (result is IEnumerator routine) mb.StartCoroutine(routine);
		}

		static MethodInfo Find(Type type, string name)
		{
			if (!methods.TryGetValue(type, out var byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
			if (byName.TryGetValue(name, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
			return byName[name] = found;
		}

		/// <summary>Awake (once) and OnEnable for a newly active object and its active children.</summary>
		internal static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToList()) Wake(c);
			foreach (Transform child in go.transform.children.ToList()) if (child.gameObject.self) Wake(child.gameObject);
		}

		internal static void Wake(Component c)
		{
			if (!(c is MonoBehaviour mb) || mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable", null);
		}

		internal static void Sleep(GameObject go)
		{
			foreach (Component c in go.components.ToList())
				if (c is MonoBehaviour mb)
				{
					foreach (Coroutine co in coroutines.Where(x => x.owner == (object)mb).ToList()) co.Stop();
					if (mb.awoken && mb.enabled) Call(mb, "OnDisable", null);
				}
			foreach (Transform child in go.transform.children.ToList()) if (child.gameObject.self) Sleep(child.gameObject);
		}

		internal static void Stop(Component c)
		{
			coroutines.RemoveAll(co => co.owner == (object)c);
			invokes.RemoveAll(i => i.owner == (object)c);
		}

		internal static void DestroyObject(GameObject go)
		{
			if (go.destroyed) return;
			if (go.activeInHierarchy && !loading) Sleep(go);
			foreach (Transform child in go.transform.children.ToList()) DestroyObject(child.gameObject);
			foreach (Component c in go.components) { Stop(c); c.destroyed = true; }
			go.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			bool wasLoading = loading;
			loading = true;
			GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			copy.tag = original.tag;
			copy.self = original.self;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			if (parent != null) { copy.transform.parent = parent; copy.transform.localPosition = original.transform.localPosition; }
			foreach (Component c in original.components.Where(x => !(x is Transform)))
			{
				// The shallow copy keeps every field as it is, so references to objects inside the
				// original hierarchy still point at the original; Unity points them at the
				// matching copies.
				Component clone = (Component)c.ShallowCopy();
				if (clone is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
				copy.Attach(clone);
			}
			foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform);
			loading = wasLoading;
			if (parent == null && copy.activeInHierarchy && !loading) Wake(copy);
			return copy;
		}
	}
}

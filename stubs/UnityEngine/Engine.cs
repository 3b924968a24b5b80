// Stand-in for the Unity engine, which no registry serves. It is not Unity: a small engine of its
// own with the members that the game's scripts call, doing their work in its own world (objects,
// messages, coroutines, scenes, simulated frames), and what a host (play/, tests/) needs to drive it.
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
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o is not null && !o.destroyed; }

		/// <summary>
		/// Only a GameObject copies here; the cast throws for a component, which Unity's
		/// Instantiate also accepts.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Copy((GameObject)original, null); }
		public static void Destroy(Object o) { Engine.doomed.Add(o); }
		public static void DontDestroyOnLoad(Object o) { Engine.Root(o as GameObject ?? ((Component)o).gameObject).keep = true; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal bool keep;
		internal List<Component> components = new List<Component>();

		// With typeof(RectTransform) among its types it is a UI object, as in Unity.
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only wakes components; no OnEnable or OnDisable is ever sent here, unlike Unity.
		/// </summary>
		public void SetActive(bool b) { activeSelf = b; Engine.Wake(this); }

		/// <summary>
		/// Matches the name alone; Unity's Find also takes a path such as a/b.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			Engine.Wake(this);
			return c;
		}
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		/// <summary>
		/// Includes inactive children, unlike Unity's default, which skips them.
		/// </summary>
		public T[] GetComponentsInChildren<T>() { return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray(); }

		public void SendMessage(string method) { SendMessage(method, new object[0]); }
		public void SendMessage(string method, object arg) { SendMessage(method, new[] { arg }); }
		/// <summary>
		/// A missing receiver is silent here; Unity's default logs an error.
		/// </summary>
		void SendMessage(string method, object[] args)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				Engine.Send(b, method, args);
		}
		public void SendMessageUpwards(string method)
		{
			for (Transform t = transform; t != null; t = t.parent)
				t.gameObject.SendMessage(method);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string method) { gameObject.SendMessage(method); }
		public void SendMessage(string method, object arg) { gameObject.SendMessage(method, arg); }
		public void SendMessageUpwards(string method) { gameObject.SendMessageUpwards(method); }

		internal Component Clone() { return (Component)MemberwiseClone(); }
		internal virtual void Awoken() { }
		internal virtual void Copied() { }
		internal virtual void Tick() { }
	}

	public class Transform : Component
	{
		internal Transform p;
		internal List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return p; }
			set { p?.children.Remove(this); p = value; value?.children.Add(this); }
		}
		public Transform GetChild(int i) { return children[i]; }
		/// <summary>
		/// Direct children by name only; Unity's Transform.Find also takes a path.
		/// </summary>
		public Transform Find(string n) { return children.FirstOrDefault(c => c.gameObject.name == n); }
		public void Translate(Vector3 v) { position = position + v; }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get { return new Vector2(position.x, position.y); }
			set { position = new Vector3(value.x, value.y, position.z); }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) { Engine.Run(new Engine.Co { owner = this, it = routine }); }
		public void StartCoroutine(string method) { Engine.Run(new Engine.Co { owner = this, it = (IEnumerator)Engine.Call(this, method, new object[0]), name = method }); }
		public void StopCoroutine(string method)
		{
			foreach (Engine.Co c in Engine.cos)
				if (c.owner == this && c.name == method)
					c.done = true;
		}
		public void Invoke(string method, float time) { Engine.invokes.Add(new Engine.Co { owner = this, name = method, at = Time.time + time }); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(c => c.owner == this); }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime = .02f;
		public static float time;
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static void LoadLevel(int index) { Engine.next = index; Engine.additive = false; }
		public static void LoadLevel(string name) { LoadLevel(Engine.Index(name)); }
		public static void LoadLevelAdditive(string name) { LoadLevel(name); Engine.additive = true; }
	}

	public static class Resources
	{
		public static Dictionary<string, Object> registered = new Dictionary<string, Object>();
		/// <summary>
		/// The type is ignored and an unknown path throws, where Unity returns null.
		/// </summary>
		public static Object Load(string path, Type type) { return registered[path]; }
	}

	// What the host uses: the scenes it registers, frames, prefabs. Messages go by name, as Unity sends them.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static List<(string name, Action build)> scenes = new List<(string, Action)>();
		public static Action<string> loaded;
		internal static List<Object> doomed = new List<Object>();
		internal static List<Co> cos = new List<Co>(), invokes = new List<Co>();
		internal static int? next;
		internal static bool additive, building;
		static int frame;
		static Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();

		internal class Co
		{
			public MonoBehaviour owner;
			public IEnumerator it;
			public string name;
			public float at;
			public int frame;
			public bool done;
		}

		public static void Reset()
		{
			objects.Clear(); doomed.Clear(); cos.Clear(); invokes.Clear();
			next = null;
		}

		// Takes an object and its children out of the scene: Instantiate makes live copies of it.
		public static GameObject Prefab(GameObject o)
		{
			objects.Remove(o);
			foreach (Transform c in o.transform.children)
				Prefab(c.gameObject);
			return o;
		}

		internal static int Index(string name) { return scenes.FindIndex(s => s.name == name); }

		public static void Load(int index)
		{
			if (!additive)
				foreach (GameObject o in objects.ToArray())
					if (!Root(o).keep)
						Kill(o);
			int first = objects.Count;
			building = true;
			scenes[index].build();
			building = false;
			if (!additive)
				Application.loadedLevelName = scenes[index].name;
			loaded?.Invoke(scenes[index].name);
			foreach (GameObject o in objects.Skip(first).ToArray())
				Wake(o);
			if (!additive)
				foreach (MonoBehaviour b in Live<MonoBehaviour>())
					Send(b, "OnLevelWasLoaded", new object[] { index });
			additive = false;
		}

		public static void Frame()
		{
			frame++;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (!b.started && b.enabled) {
					b.started = true;
					Send(b, "Start", new object[0]);
				}
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.enabled)
					Send(b, "Update", new object[0]);
			foreach (Co c in cos.ToArray())
				if (!c.done && Alive(c.owner) && c.frame < frame && Time.time >= c.at - 1e-4f)
					Step(c);
			cos.RemoveAll(c => c.done || !Alive(c.owner));
			foreach (Co c in invokes.ToArray())
				if (Time.time >= c.at - 1e-4f && invokes.Remove(c) && c.owner)
					Send(c.owner, c.name, new object[0]);
			foreach (Component c in Live<Component>())
				c.Tick();
			foreach (Object o in doomed.ToArray())
				Kill(o);
			doomed.Clear();
			if (next != null) {
				int i = next.Value;
				next = null;
				Load(i);
			}
			Input.down.Clear();
			Input.mouseDown = false;
		}

		internal static GameObject Root(GameObject o) { return o.transform.parent ? Root(o.transform.parent.gameObject) : o; }
		static bool Alive(MonoBehaviour b) { return b && b.gameObject && b.gameObject.activeInHierarchy; }
		static IEnumerable<T> Live<T>()
		{
			foreach (GameObject o in objects.ToArray())
				foreach (T c in o.components.OfType<T>().ToArray())
					if (o && o.activeInHierarchy)
						yield return c;
		}

		internal static void Wake(GameObject o)
		{
			if (building || !o.activeInHierarchy || !objects.Contains(o))
				return;
			foreach (Component c in o.components.ToArray())
				if (!c.awoken) {
					c.awoken = true;
					c.Awoken();
					if (c is MonoBehaviour b)
						Send(b, "Awake", new object[0]);
				}
			foreach (Transform t in o.transform.children.ToArray())
				Wake(t.gameObject);
		}

		internal static GameObject Copy(GameObject o, Transform parent)
		{
			GameObject c = new GameObject(o.name) { tag = o.tag, activeSelf = o.activeSelf };
			c.components.Clear();
			foreach (Component k in o.components) {
				// A shallow copy: fields pointing into the original's hierarchy keep pointing
				// there, whereas Unity's Instantiate remaps them to the copies.
				Component n = k.Clone();
				n.gameObject = c;
				n.awoken = n.started = false;
				if (n is Transform t) {
					t.p = null;
					t.children = new List<Transform>();
					c.transform = t;
				}
				n.Copied();
				c.components.Add(n);
			}
			c.transform.parent = parent;
			foreach (Transform t in o.transform.children.ToArray())
				Copy(t.gameObject, c.transform);
			if (parent == null)
				Wake(c);
			return c;
		}

		static void Kill(Object o)
		{
			if (o is Component c) {
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			} else if (o is GameObject g && !g.destroyed) {
				foreach (Transform t in g.transform.children.ToArray())
					Kill(t.gameObject);
				g.transform.parent = null;
				g.destroyed = true;
				foreach (Component k in g.components)
					k.destroyed = true;
				objects.Remove(g);
			}
		}

		internal static void Run(Co c)
		{
			cos.Add(c);
			Step(c);
		}
		static void Step(Co c)
		{
			try {
				c.done = !c.it.MoveNext();
			} catch (Exception e) {
				Console.Error.WriteLine(e);
				c.done = true;
			}
			if (c.done)
				return;
			c.frame = frame;
			// Only WaitForSeconds delays; any other yielded value, a nested IEnumerator included,
			// waits one frame, while Unity runs a yielded IEnumerator to its end first.
			c.at = c.it.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		// A message: a method of that name that takes the arguments; one that returns IEnumerator runs as a coroutine.
		internal static void Send(MonoBehaviour b, string method, object[] args)
		{
			try {
				if (Call(b, method, args) is IEnumerator e)
					b.StartCoroutine(e);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}
		internal static object Call(Component c, string method, object[] args)
		{
			var key = (c.GetType(), method, args.Length == 0 ? null : args[0]?.GetType() ?? typeof(object));
			if (!methods.TryGetValue(key, out MethodInfo m)) {
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.FirstOrDefault(f => f.Name == method && f.GetParameters().Length == args.Length
							&& (args.Length == 0 || args[0] == null || f.GetParameters()[0].ParameterType.IsInstanceOfType(args[0])));
				methods[key] = m;
			}
			return m?.Invoke(c, args);
		}
	}
}

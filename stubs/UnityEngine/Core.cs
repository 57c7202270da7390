// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour):
// objects that live in the engine stand-in's scene, with Unity's messages, null semantics and cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;
		static int nextId = 1;
		readonly int id = nextId++;

		public virtual string name { get { return _name; } set { _name = value; } }
		/// <summary>
		/// This gives the short type name, as in "Cube (GameObject)", where Unity prints the
		/// namespace-qualified one, "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return id; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static void Destroy(Object obj, float t = 0f) { if (!ReferenceEquals(obj, null)) Engine.ScheduleDestroy(obj, t); }

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Engine.Clone(original, parent, worldPositionStays, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Clone(original, null, true, position, rotation); }

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToList();
			Array arr = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public virtual Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		// what a stand-in component does in each physics step (Rigidbody, ConstantForce, ...)
		internal virtual void EngineFixedStep(float dt) { }
		// called when a clone of this component has been made and its fields copied
		internal virtual void EngineCloned(Component original) { }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (go != null && go.activeInHierarchy && this is MonoBehaviour mb && mb.awoken) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return _enabled && go != null && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public static void print(object message) { Debug.Log(message); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
	}


	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool _activeSelf = true;
		Transform _transform;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			bool rect = components.Any(t => t.Name == "RectTransform");
			_transform = (Transform)Activator.CreateInstance(rect ? components.First(t => t.Name == "RectTransform") : typeof(Transform), true);
			_transform.go = this;
			this.components.Add(_transform);
			Engine.Register(this);
			foreach (var t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy { get { return !destroyed && _activeSelf && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			var before = Engine.Subtree(this).Select(g => (g, g.activeInHierarchy)).ToList();
			_activeSelf = value;
			foreach (var (g, was) in before)
				if (g.activeInHierarchy != was) Engine.ActivationChanged(g, !was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = this;
			components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}

		static bool Fits(Component c, Type t) { return !c.destroyed && t.IsInstanceOfType(c); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type t) { return components.FirstOrDefault(c => Fits(c, t)); }
		public T[] GetComponents<T>() { return components.Where(c => Fits(c, typeof(T))).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Engine.Subtree(this).Where(g => includeInactive || g.activeInHierarchy)
				.SelectMany(g => g.components).Where(c => Fits(c, typeof(T))).Cast<T>().ToArray();
		}
		public T GetComponentInParent<T>()
		{
			// This walks from this object up through its parents without checking whether they are
			// active, so it can return a component on an inactive object, where Unity's default
			// call skips inactive ones.
			for (Transform t = transform; t != null; t = t.parent)
			{
				var c = t.gameObject.GetComponent(typeof(T));
				if (c != null) return (T)(object)c;
			}
			return default(T);
		}

		public void SendMessage(string method, object value = null, SendMessageOptions o = SendMessageOptions.RequireReceiver)
		{
			bool any = false;
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) any |= Engine.Call(c, method, value);
			if (!any && o == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver! (" + name + ")");
		}
		public void SendMessage(string method, SendMessageOptions o) { SendMessage(method, null, o); }

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				return Engine.Live().FirstOrDefault(g => g.activeInHierarchy &&
					(name.StartsWith("/") ? g.Path() == path : (g.Path() == path || g.Path().EndsWith("/" + path))));
			}
			return Engine.Live().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// Any tag string is accepted here, and it gives an empty array when nothing matches,
			// whereas Unity throws a UnityException for a tag not defined in the project.
			return Engine.Live().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}

		internal string Path() { return _transform.parent == null ? name : _transform.parent.gameObject.Path() + "/" + name; }
	}
}

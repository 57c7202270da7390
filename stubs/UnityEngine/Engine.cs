// Stand-in for the Unity player loop: the objects of the scene, their messages (Awake, OnEnable, Start,
// FixedUpdate, Update, LateUpdate, coroutines), end-of-frame destruction, Instantiate's cloning and
// scene loading. The host drives it a frame at a time with Engine.Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float at)> toDestroy = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static int loading;
		static float fixedAccumulator;
		internal static string pendingScene;
		internal static readonly List<Action> updateHooks = new List<Action>();
		public const float FrameTime = 0.02f;
		/// <summary>Exceptions that scripts threw (Unity logs them and goes on).</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		internal static void Register(GameObject g) { objects.Add(g); }
		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }
		internal static List<GameObject> Subtree(GameObject g)
		{
			var list = new List<GameObject> { g };
			for (int i = 0; i < list.Count; i++) foreach (var c in list[i].transform.children) if (!c.destroyed) list.Add(c.gameObject);
			return list;
		}
		public static IEnumerable<GameObject> RootObjects() { return Live().Where(g => g.transform.parent == null); }

		// ---------------- messages ----------------
		static MethodInfo Method(Type t, string name, int args)
		{
			if (methods.TryGetValue((t, name + args), out var m)) return m;
			for (Type x = t; x != null && m == null; x = x.BaseType)
				m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == args);
			return methods[(t, name + args)] = m;
		}

		/// <summary>Calls a message on a component as Unity does: by name, with or without its argument; returns whether it had it.</summary>
		public static bool Call(Component c, string name, object arg = null)
		{
			MethodInfo m = arg != null ? Method(c.GetType(), name, 1) : null;
			object[] args = null;
			if (m != null) args = new[] { arg };
			else
			{
				m = Method(c.GetType(), name, 0);
				if (m == null && arg == null && (m = Method(c.GetType(), name, 1)) != null) args = new object[] { null };
			}
			if (m == null) return false;
			object result = Invoke(c, m, args);
			if (result is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
			return true;
		}

		static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException ex) { LogException(ex.InnerException); return null; }
		}
		internal static void LogException(Exception ex)
		{
			errors.Add(ex);
			Console.WriteLine(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);
		}

		static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static void ComponentAdded(Component c)
		{
			if (loading == 0 && c is MonoBehaviour mb && c.gameObject.activeInHierarchy) Awake(mb);
		}

		internal static void ActivationChanged(GameObject g, bool becameActive)
		{
			if (loading > 0) return;
			foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.destroyed) continue;
				if (becameActive) { if (!mb.awoken) Awake(mb); else if (mb.enabled) Call(mb, "OnEnable"); }
				else if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
			}
		}

		static void AwakeAll(IEnumerable<GameObject> gos)
		{
			foreach (var g in gos.ToList())
				if (g.activeInHierarchy) foreach (var mb in g.components.OfType<MonoBehaviour>().ToList()) Awake(mb);
		}

		// ---------------- the frame ----------------
		static IEnumerable<MonoBehaviour> Running()
		{
			return Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
				.Where(mb => mb.enabled && !mb.destroyed && mb.awoken).ToList();
		}
		static void Each(string message)
		{
			foreach (var mb in Running()) if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, message);
		}

		/// <summary>Runs one frame of dt unscaled seconds.</summary>
		public static void Frame(float dt = FrameTime)
		{
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			foreach (var mb in Running()) if (!mb.started && !mb.destroyed && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }
			fixedAccumulator += Time.deltaTime;
			// Steps run until the accumulator is spent, with no cap. A long dt, such as one
			// second, runs every owed step in that one frame, whereas Unity stops at
			// Time.maximumDeltaTime. The small tolerance keeps float drift from holding back a
			// step that is due.
			while (Time.timeScale > 0 && fixedAccumulator >= Time.fixedDeltaTime - 1e-5f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				FixedStep();
			}
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Time.unscaledTime += dt;
			Each("Update");
			RunCoroutines();
			foreach (var h in updateHooks.ToList()) h();
			Each("LateUpdate");
			Input.EndFrame();
			EndOfFrame();
		}

		static void FixedStep()
		{
			float saved = Time.deltaTime;
			Time.deltaTime = Time.fixedDeltaTime;
			Time.inFixedStep = true;
			Each("FixedUpdate");
			foreach (var c in Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList())
				if (!c.destroyed && (!(c is Behaviour b) || b.enabled)) c.EngineFixedStep(Time.fixedDeltaTime);
			Time.inFixedStep = false;
			Time.fixedTime += Time.fixedDeltaTime;
			Time.deltaTime = saved;
		}

		static void EndOfFrame()
		{
			foreach (var d in toDestroy.Where(d => d.at <= Time.time).ToList())
			{
				toDestroy.Remove(d);
				DestroyNow(d.obj);
			}
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				if (HasScene(scene)) BuildScene(scene);
				else Debug.LogError("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
			}
		}

		// ---------------- coroutines ----------------
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			// On an inactive object the routine runs none of its code and nothing is logged,
			// whereas Unity logs an error that the coroutine couldn't be started.
			if (Step(c)) coroutines.Add(c);
			return c;
		}

		// advances a coroutine to its next yield; false when it has ended
		static bool Step(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				if (c.owner == null || !c.owner.gameObject.activeInHierarchy) return false;
				bool more;
				try { more = c.stack.Peek().MoveNext(); }
				catch (Exception ex) { LogException(ex); return false; }
				if (!more) { c.stack.Pop(); continue; }
				object y = c.stack.Peek().Current;
				if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
				c.waitingFor = y;
				return true;
			}
			return false;
		}

		static void RunCoroutines()
		{
			foreach (var c in coroutines.ToList())
			{
				bool ready = c.waitingFor is AsyncOperation op ? op.isDone
					: c.waitingFor is Coroutine other ? !coroutines.Contains(other)
					: true;
				if (c.owner == null) { coroutines.Remove(c); continue; }
				if (ready && !Step(c)) coroutines.Remove(c);
			}
		}

		// ---------------- destruction ----------------
		internal static void ScheduleDestroy(Object obj, float t) { toDestroy.Add((obj, Time.time + t)); }

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (var x in Subtree(g).AsEnumerable().Reverse())
				{
					foreach (var mb in x.components.OfType<MonoBehaviour>().ToList())
					{
						if (mb.awoken && mb.enabled && x.activeInHierarchy) Call(mb, "OnDisable");
						if (mb.awoken) Call(mb, "OnDestroy");
					}
				}
				foreach (var x in Subtree(g)) { foreach (var c in x.components) c.destroyed = true; x.destroyed = true; }
				if (g.transform._parent != null) g.transform._parent.children.Remove(g.transform);
				objects.RemoveAll(o => o.destroyed);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken)
				{
					if (mb.enabled && c.gameObject.activeInHierarchy) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		// ---------------- Instantiate ----------------
		internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			loading++;
			GameObject copy;
			try { copy = CloneTree(src, map); }
			finally { loading--; }
			foreach (var pair in map.ToList())
				if (pair.Key is Component oc && !(oc is Transform)) CopyFields(oc, (Component)pair.Value, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component oc2) ((Component)pair.Value).EngineCloned(oc2);
			copy.name = src.name + "(Clone)";
			Transform t = copy.transform;
			if (pos.HasValue)
			{
				t.SetParent(parent, false);
				t.position = pos.Value;
				t.rotation = rot.Value;
			}
			else if (parent != null)
			{
				t.localPosition = src.transform.position;
				t.localRotation = src.transform.rotation;
				t.localScale = src.transform.lossyScale;
				if (worldStays) t.SetParent(parent, true);
				else
				{
					t.localPosition = src.transform.localPosition;
					t.localRotation = src.transform.localRotation;
					t.localScale = src.transform.localScale;
					t.SetParent(parent, false);
				}
			}
			else
			{
				t.localPosition = src.transform.position;
				t.localRotation = src.transform.rotation;
				t.localScale = src.transform.lossyScale;
			}
			AwakeAll(Subtree(copy));
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			var g = new GameObject(src.name, src.transform.GetType() == typeof(Transform) ? new Type[0] : new[] { src.transform.GetType() });
			map[src] = g;
			g.tag = src.tag;
			g.layer = src.layer;
			if (!src.activeSelf) g.SetActive(false);
			var st = src.transform; var t = g.transform;
			map[st] = t;
			CopyFields(st, t, map);
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			foreach (var c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (var child in st.children.ToList())
			{
				if (child.destroyed) continue;
				var cg = CloneTree(child.gameObject, map);
				cg.transform._parent = t;
				t.children.Add(cg.transform);
			}
			return g;
		}

		static readonly HashSet<string> bookkeeping = new HashSet<string> { "go", "destroyed", "id", "_name", "awoken", "started", "_parent", "children", "components" };

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			bool script = from is MonoBehaviour && from.GetType().Assembly != typeof(Engine).Assembly;
			for (Type x = from.GetType(); x != null && x != typeof(object); x = x.BaseType)
				foreach (var f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || bookkeeping.Contains(f.Name) && x.Assembly == typeof(Engine).Assembly) continue;
					// Private fields of script components are never copied here, even ones marked
					// SerializeField, which Unity does copy; the clone keeps what its constructor
					// and field initializers gave it.
					if (script && x.Assembly != typeof(Engine).Assembly && !f.IsPublic) continue;
					if (f.IsNotSerialized) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType || v is Delegate) return v;
			if (map.TryGetValue(v, out var mapped)) return mapped;
			if (v is Object) return v;
			if (v is Array a)
			{
				var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
				return na;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var nl = (IList)Activator.CreateInstance(t);
				foreach (var e in (IList)v) nl.Add(CopyValue(e, map));
				return nl;
			}
			if (t.IsSerializable && t.Assembly != typeof(object).Assembly)
			{
				object n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
				map[v] = n;
				CopyFields(v, n, map);
				return n;
			}
			// A value that gets this far, such as a Dictionary, is shared by original and clone,
			// as delegates are above. Unity serializes neither, so its clone keeps whatever its
			// own field initializers gave it.
			return v;
		}

		// ---------------- scenes ----------------
		/// <summary>The host registers how each scene is built.</summary>
		public static void RegisterScene(string name, Action build) { builders[name] = build; }
		public static bool HasScene(string name) { return builders.ContainsKey(name); }

		/// <summary>Destroys the current scene's objects and builds the named one; its scripts wake once it is built.</summary>
		public static void BuildScene(string name)
		{
			if (!builders.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' is not registered");
			foreach (var g in RootObjects().ToList()) DestroyNow(g);
			toDestroy.RemoveAll(d => d.obj.destroyed);
			coroutines.RemoveAll(c => c.owner == null);
			SceneManagement.SceneManager.active = new SceneManagement.Scene(name);
			Time.timeSinceLevelLoad = 0;
			int before = objects.Count;
			loading++;
			try { builders[name](); }
			finally { loading--; }
			AwakeAll(objects.Skip(before).ToList());
			AwakeAll(objects.ToList());
		}

		/// <summary>Forgets every object, coroutine and scene state (a fresh player).</summary>
		public static void Reset()
		{
			foreach (var g in RootObjects().ToList()) DestroyNow(g);
			objects.Clear(); coroutines.Clear(); toDestroy.Clear();
			pendingScene = null; fixedAccumulator = 0;
			Time.Reset();
			Input.Reset();
			errors.Clear();
			Application.isQuitting = false; Application.lastOpenedURL = null; Cursor.current = null;
			updateHooks.RemoveAll(h => h.Target is AsyncOperation);
			foreach (var r in resetHooks) r();
		}
		internal static readonly List<Action> resetHooks = new List<Action>();
	}
}

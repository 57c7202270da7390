// The host's part of the Unity player: starts a scene, runs frames, and turns command lines into
// input, button clicks, contacts and inspector settings for the scripts.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
	public static class Host
	{
		/// <summary>
		/// Every number is parsed and printed with the invariant culture, so "0.5" means the same
		/// on any machine's locale.
		/// </summary>
		static readonly CultureInfo inv = CultureInfo.InvariantCulture;

		/// <summary>A fresh player: no objects, the saved prefs read again, the scenes registered, then the first scene.</summary>
		public static void Start(string scene = "_menu")
		{
			// The order matters: objects are cleared and the scripts' static fields restored
			// before the prefs are reloaded and the scenes registered, so the first scene starts
			// from the values a new process would see.
			Engine.Reset();
			FreshStatics();
			PlayerPrefs.Reload();
			Scenes.RegisterAll();
			Engine.BuildScene(scene);
		}

		// the scripts' static fields as a new process has them (they keep progress across scene loads)
		static System.Collections.Generic.List<(FieldInfo, object)> statics;
		/// <summary>
		/// The first call snapshots every writable static field (not const, not readonly) of the
		/// assembly that holds _menu, skipping open generic types, whose statics can't be read;
		/// each later call writes those values back.
		/// </summary>
		static void FreshStatics()
		{
			if (statics == null)
				statics = typeof(_menu).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
					.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, Copy(f.GetValue(null)))).ToList();
			else foreach (var (f, v) in statics) f.SetValue(null, Copy(v));
		}
		/// <summary>
		/// Only arrays are copied, and only shallowly, both when taken and when restored, so a
		/// script filling an array in place leaves the snapshot alone; other reference values are
		/// shared.
		/// </summary>
		static object Copy(object v) { return v is Array a ? a.Clone() : v; }

		public static void Run(TextReader input)
		{
			string line;
			while (!Application.isQuitting && (line = input.ReadLine()) != null) Execute(line);
			Application.Quit();
		}

		public static void RunFrames(float seconds)
		{
			// Seconds become a whole frame count by rounding: with a frame time of 1/60 s, "run
			// 0.5" runs 30 frames, and anything under half a frame runs none.
			int frames = (int)Math.Round(seconds / Engine.FrameTime);
			for (int i = 0; i < frames && !Application.isQuitting; i++) Engine.Frame();
		}

		public static void Execute(string line)
		{
			var a = Split(line);
			// Empty lines and lines starting with # do nothing.
			if (a.Length == 0 || a[0].StartsWith("#")) return;
			try
			{
				switch (a[0])
				{
					case "load": Engine.BuildScene(a[1]); break;
					case "run": RunFrames(float.Parse(a[1], inv)); break;
					// A key is down for exactly one frame; hold and release keep it down across
					// run commands instead.
					case "key": Input.KeyDown(Key(a[1])); Engine.Frame(); Input.KeyUp(Key(a[1])); break;
					case "hold": Input.KeyDown(Key(a[1])); break;
					case "release": Input.KeyUp(Key(a[1])); break;
					case "touch":
						// The finger id defaults to 0 and the phase name ignores case, so "touch
						// 100 200 began" starts finger 0 at (100, 200) and runs one frame.
						Input.SetTouch(a.Length > 4 ? int.Parse(a[4]) : 0, new Vector2(F(a[1]), F(a[2])), (TouchPhase)Enum.Parse(typeof(TouchPhase), a[3], true));
						Engine.Frame();
						break;
					case "mouse": Input.Mouse(new Vector2(F(a[1]), F(a[2])), a[3]); Engine.Frame(); break;
					case "send": Send(Need(a[1]), a[2], a.Length > 3 ? a[3] : null); break;
					case "pointer": UnityEngine.EventSystems.PointerEvents.Send(Need(a[1]), a[2]); break;
					// Any fourth word other than "enter" counts as an exit.
					case "trigger": Contacts.Trigger(Need(a[1]), Need(a[2]), a[3] == "enter"); break;
					case "collide": Contacts.Collide(Need(a[1]), Need(a[2]), a[3] == "enter"); break;
					case "set": Set(Need(a[1]), a[2], a[3], a[4]); break;
					case "show": Console.WriteLine(Show(Need(a[1]))); break;
					case "prefs": foreach (var kv in PlayerPrefs.All()) Console.WriteLine(kv.Key + " = " + System.Convert.ToString(kv.Value, inv)); break;
					case "scene": Console.WriteLine(SceneManager.GetActiveScene().name); break;
					default: Console.WriteLine("unknown command: " + a[0]); break;
				}
			}
			catch (Exception ex) when (ex is IndexOutOfRangeException || ex is FormatException || ex is ArgumentException || ex is MissingMemberException || ex is InvalidCastException)
			{
				Console.WriteLine("bad command: " + line + " (" + ex.Message + ")");
			}
		}

		/// <summary>
		/// Words are split at spaces outside double quotes, and the quotes are dropped: set a Text
		/// text "hi there" gives set, a, Text, text, hi there; any marks a word as begun, so ""
		/// yields an empty word while repeated spaces yield none.
		/// </summary>
		static string[] Split(string line)
		{
			var parts = new System.Collections.Generic.List<string>();
			var cur = new System.Text.StringBuilder();
			bool quoted = false, any = false;
			foreach (char c in line.Trim())
			{
				if (c == '"') { quoted = !quoted; any = true; }
				else if (c == ' ' && !quoted) { if (any) parts.Add(cur.ToString()); cur.Clear(); any = false; }
				else { cur.Append(c); any = true; }
			}
			if (any) parts.Add(cur.ToString());
			return parts.ToArray();
		}

		static float F(string s) { return float.Parse(s, inv); }
		static KeyCode Key(string s) { return (KeyCode)Enum.Parse(typeof(KeyCode), s, true); }

		/// <summary>The object at a path (or a name), active ones first, inactive ones too.</summary>
		public static GameObject Find(string path)
		{
			var all = Engine.RootObjects().SelectMany(r => r.GetComponentsInChildren<Transform>(true)).Select(t => t.gameObject).ToList();
			Func<GameObject, bool> fits = g => { string p = PathOf(g); return p == path || p.EndsWith("/" + path); };
			// A path fits when it is the whole path or its end after a '/', so "b" finds "a/b" but
			// not "ab"; an active match wins over an inactive one.
			return all.FirstOrDefault(g => g.activeInHierarchy && fits(g)) ?? all.FirstOrDefault(fits);
		}
		static GameObject Need(string path) { return Find(path) ?? throw new ArgumentException("no object " + path); }
		public static string PathOf(GameObject g) { return g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name; }

		// the store's answers: no button or animation calls them, premium comes only through the billing stand-in
		static readonly string[] storeAnswers = { "nastav_no_ads2", "nastav_no_ads", "ProcessPurchase" };

		// what a button's On Click does: the method on the object's scripts, with its argument converted
		public static void Send(GameObject g, string method, string arg)
		{
			// Only the first component with a method of that name and argument count (none without
			// arg, one with) is called; Purchaser's store answers are passed over, so the search
			// goes on and may end in "no method".
			foreach (var mb in g.GetComponents<MonoBehaviour>())
			{
				var m = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
				if (m == null || mb is Purchaser && storeAnswers.Contains(method)) continue;
				object[] args = arg == null ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
				try { m.Invoke(mb, args); }
				catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
				return;
			}
			Console.WriteLine("no method " + method + " on " + PathOf(g));
		}

		/// <summary>
		/// Vector3 "1,2" gives (1, 2, 0); Color "1,0,0" gets alpha 1; a GameObject or Component
		/// argument is an object path; anything else goes through ChangeType.
		/// </summary>
		static object Convert(string s, Type t)
		{
			if (t == typeof(string)) return s;
			if (t == typeof(int)) return int.Parse(s, inv);
			if (t == typeof(float)) return F(s);
			if (t == typeof(bool)) return bool.Parse(s);
			if (t == typeof(Vector3)) { var p = s.Split(','); return new Vector3(F(p[0]), F(p[1]), p.Length > 2 ? F(p[2]) : 0); }
			if (t == typeof(Color)) { var p = s.Split(','); return new Color(F(p[0]), F(p[1]), F(p[2]), p.Length > 3 ? F(p[3]) : 1); }
			if (t.IsEnum) return Enum.Parse(t, s, true);
			if (t == typeof(GameObject)) return Need(s);
			if (typeof(Component).IsAssignableFrom(t)) return Need(s).GetComponent(t);
			return System.Convert.ChangeType(s, t, inv);
		}

		// what the animation or the inspector sets: a field or property of a component
		public static void Set(GameObject g, string component, string member, string value)
		{
			// The component is matched by its type's short name; the first of several wins.
			var c = g.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == component) ?? throw new ArgumentException("no " + component + " on " + PathOf(g));
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			var f = c.GetType().GetField(member, all);
			// A field is tried before a property of the same name.
			if (f != null) { f.SetValue(c, Convert(value, f.FieldType)); return; }
			var p = c.GetType().GetProperty(member, all) ?? throw new ArgumentException("no " + member + " on " + component);
			p.SetValue(c, Convert(value, p.PropertyType));
		}

		static readonly string[] shown = { "text", "fillAmount", "sprite", "color", "isOn", "value", "isPlaying", "velocity", "orthographicSize" };

		/// <summary>The object's active state, position and what its components show.</summary>
		public static string Show(GameObject g)
		{
			var s = new System.Text.StringBuilder();
			s.Append(PathOf(g)).Append(g.activeInHierarchy ? " active" : " inactive").Append(" pos ").Append(g.transform.position);
			// The angle is printed only when it is not 0 after rounding to two decimals; 359.999
			// rounds to "360" and is treated as 0 too.
			string z = g.transform.eulerAngles.z.ToString("0.##", inv);
			if (z != "0" && z != "360") s.Append(" angle ").Append(z);
			foreach (var c in g.GetComponents<Component>())
			{
				if (c is Transform) continue;
				s.Append(" | ").Append(c.GetType().Name);
				if (c is Behaviour b && !b.enabled) s.Append(" disabled");
				// Components that are not Behaviours but have a public bool field enabled are
				// marked disabled the same way.
				if (c.GetType().GetField("enabled")?.GetValue(c) is bool e && !e) s.Append(" disabled");
				foreach (var name in shown)
				{
					MemberInfo mi = c.GetType().GetField(name) ?? (MemberInfo)c.GetType().GetProperty(name);
					// Only members declared in Engine's assembly are shown; the same names on
					// other types are skipped.
					if (mi == null || mi.DeclaringType.Assembly != typeof(Engine).Assembly) continue;
					object v = mi is FieldInfo fi ? fi.GetValue(c) : ((PropertyInfo)mi).GetValue(c);
					// Unity objects print by name; one that tests false, such as a destroyed one,
					// prints "none".
					if (v is UnityEngine.Object o) v = o ? o.name : "none";
					// Strings are quoted so empty or spaced text stays readable.
					s.Append(' ').Append(name).Append('=').Append(v is string ? "\"" + v + "\"" : System.Convert.ToString(v, inv));
				}
			}
			return s.ToString();
		}
	}
}

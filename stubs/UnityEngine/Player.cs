// Stand-in for the Unity player's services: Time, Input, Screen, Application, Debug, Cursor, Camera,
// PlayerPrefs (kept in a file), the inspector attributes and the KeyCode/Touch types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, time, unscaledTime, timeSinceLevelLoad, fixedTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		internal static bool inFixedStep;
		internal static void Reset() { deltaTime = unscaledDeltaTime = time = unscaledTime = timeSinceLevelLoad = fixedTime = 0; timeScale = 1; }
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Mouse0
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly List<Touch> touchList = new List<Touch>();
		static bool mouseHeld, mouseDown, mouseUp;
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		/// <summary>
		/// Only button 0 is tracked, so the right and middle buttons always read false here, unlike
		/// Unity, which reports them too.
		/// </summary>
		public static bool GetMouseButton(int b) { return b == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && mouseUp; }
		/// <summary>
		/// The keyboard axes jump straight to -1, 0 or 1 and any other axis name gives 0 here,
		/// unlike Unity, which smooths these axes over time and throws for an axis that is not set
		/// up.
		/// </summary>
		public static float GetAxis(string axis)
		{
			if (axis == "Horizontal") return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0);
			if (axis == "Vertical") return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1 : 0);
			return 0;
		}
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int i) { return touchList[i]; }
		public static Touch[] touches { get { return touchList.ToArray(); } }

		// ---- what the host feeds in ----
		public static void KeyDown(KeyCode k) { if (held.Add(k)) down.Add(k); }
		public static void KeyUp(KeyCode k) { held.Remove(k); }
		/// <summary>A touch of one finger in this frame; it stays (stationary) until it ends.</summary>
		public static void SetTouch(int finger, Vector2 position, TouchPhase phase)
		{
			int i = touchList.FindIndex(t => t.fingerId == finger);
			var touch = new Touch { fingerId = finger, position = position, phase = phase };
			if (i >= 0) { touch.deltaPosition = position - touchList[i].position; touchList[i] = touch; }
			else touchList.Add(touch);
		}
		/// <summary>The mouse at a screen point, pressed, dragged or released; sends OnMouseDown/Drag/Up to the colliders under it.</summary>
		public static void Mouse(Vector2 position, string action)
		{
			mousePosition = position;
			if (action == "down") { mouseHeld = mouseDown = true; }
			else if (action == "up") { mouseHeld = false; mouseUp = true; }
			MouseEvents.Deliver(action);
		}
		internal static void EndFrame()
		{
			down.Clear(); mouseDown = mouseUp = false;
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touchList.Count; i++) { var t = touchList[i]; t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; touchList[i] = t; }
		}
		internal static void Reset() { held.Clear(); down.Clear(); touchList.Clear(); mouseHeld = mouseDown = mouseUp = false; }
	}

	/// <summary>Hands the mouse to the nearest 3D and, separately, the nearest 2D collider under it, as Unity's OnMouseDown/OnMouseDrag/OnMouseUp.</summary>
	public static class MouseEvents
	{
		static readonly GameObject[] pressed = new GameObject[2];
		/// <summary>Implemented by colliders: whether a world point (x, y) lies on them.</summary>
		internal interface IPointTarget { bool ContainsPoint(Vector2 p); }

		static GameObject Under(Vector3 screen, bool twoD)
		{
			Camera cam = Camera.main;
			if (cam == null) return null;
			Vector3 w = cam.ScreenToWorldPoint(screen);
			return Engine.Live().Where(g => g.activeInHierarchy)
				.Where(g => g.components.Any(c => c is IPointTarget p && c is Collider2D == twoD && ((Behaviour)c).enabled && p.ContainsPoint(w)))
				.Select((g, i) => (g, i)).OrderBy(x => x.g.transform.position.z).ThenByDescending(x => x.i).Select(x => x.g).FirstOrDefault();
		}

		internal static void Deliver(string action)
		{
			for (int k = 0; k < 2; k++)
			{
				if (action == "down")
				{
					pressed[k] = Under(Input.mousePosition, k == 1);
					if (pressed[k] != null) pressed[k].SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
				}
				else if (pressed[k] != null)
				{
					pressed[k].SendMessage(action == "up" ? "OnMouseUp" : "OnMouseDrag", SendMessageOptions.DontRequireReceiver);
					if (action == "up") pressed[k] = null;
				}
			}
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen has a fixed size unless the host assigns these fields, unlike Unity, which
		/// reports the real window's size.
		/// </summary>
		public static int width = 1920, height = 1080;
	}


	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, IPhonePlayer, Android, WebGLPlayer, LinuxEditor }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isEditor = false;
		public static string lastOpenedURL;
		public static bool isQuitting;
		public static void OpenURL(string url) { lastOpenedURL = url; Console.WriteLine("[Application] open " + url); }
		/// <summary>Ends the run: the scripts get OnApplicationQuit and PlayerPrefs are written, as Unity does.</summary>
		public static void Quit()
		{
			if (isQuitting) return;
			isQuitting = true;
			foreach (var g in Engine.Live()) foreach (var mb in g.components.OfType<MonoBehaviour>().ToList()) Engine.Call(mb, "OnApplicationQuit");
			PlayerPrefs.Save();
			Console.WriteLine("[Application] quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }
		public static void LogException(Exception e) { Engine.LogException(e); }
		/// <summary>
		/// This only prints a line, unlike Unity, where Debug.Break pauses the editor.
		/// </summary>
		public static void Break() { Console.WriteLine("[Debug] Break"); }
	}

	public enum CursorMode { Auto, ForceSoftware }

	public static class Cursor
	{
		public static Texture2D current;
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode)
		{
			if (texture != current) Console.WriteLine("[Cursor] " + (texture != null ? texture.name : "none"));
			current = texture;
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		public static Camera main
		{
			get { return Engine.Live().Where(g => g.activeInHierarchy && g.tag == "MainCamera").SelectMany(g => g.GetComponents<Camera>()).FirstOrDefault(c => c.enabled); }
		}
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// the orthographic mapping; z is the distance from the camera
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			// The orthographic mapping is used even when orthographic is false, and fieldOfView is
			// ignored, unlike Unity, which projects through the perspective frustum for a
			// perspective camera.
			Vector3 local = new Vector3((s.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, (s.y / Screen.height - 0.5f) * 2 * orthographicSize, s.z);
			return transform.position + transform.rotation * local;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string File { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity_playerprefs"); } }
		static Dictionary<string, object> Values { get { if (values == null) Reload(); return values; } }

		/// <summary>Reads the saved file again, as a new run of the player does.</summary>
		public static void Reload()
		{
			values = new Dictionary<string, object>();
			if (!System.IO.File.Exists(File)) return;
			foreach (var line in System.IO.File.ReadAllLines(File))
			{
				var p = line.Split('\t');
				if (p.Length != 3) continue;
				string v = Uri.UnescapeDataString(p[2]);
				values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
			}
		}
		public static void Save()
		{
			var lines = Values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" +
				Uri.EscapeDataString(Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture)));
			System.IO.File.WriteAllLines(File, lines);
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteAll() { Values.Clear(); }
		public static void SetInt(string key, int v) { Values[key] = v; }
		public static void SetString(string key, string v) { Values[key] = v; }
		public static int GetInt(string key, int d = 0) { return Values.TryGetValue(key, out var v) && v is int i ? i : d; }
		public static string GetString(string key, string d = "") { return Values.TryGetValue(key, out var v) && v is string s ? s : d; }
		/// <summary>What is kept now, for the host's `prefs` command.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All() { return Values.OrderBy(kv => kv.Key); }
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	/// <summary>
	/// The text is dropped here, unlike Unity, which keeps it in the attribute's tooltip field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
	/// <summary>
	/// The text is dropped here, unlike Unity, which keeps it in the attribute's header field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string t) { } }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		readonly string _name;
		public Scene(string name) { _name = name; }
		public string name { get { return _name; } }
	}

	public static class SceneManager
	{
		internal static Scene active = new Scene("");
		public static Scene GetActiveScene() { return active; }
		public static void LoadScene(string name) { Engine.pendingScene = name; }
		public static AsyncOperation LoadSceneAsync(string name)
		{
			var op = new AsyncOperation(name);
			Engine.updateHooks.Add(op.Advance);
			return op;
		}
	}
}

namespace UnityEngine
{
	/// <summary>A scene loading in the background: progress climbs to 0.9 and stops there until activation is allowed.</summary>
	public class AsyncOperation
	{
		readonly string scene;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
		internal AsyncOperation(string scene) { this.scene = scene; }
		internal void Advance()
		{
			if (isDone) return;
			// Progress moves in fixed steps of 0.3 per update (0.3, 0.6, then 0.9), so with
			// activation allowed the load finishes on the third update, unlike Unity, where
			// progress follows the real load.
			progress = Mathf.Min(0.9f, progress + 0.3f);
			if (progress >= 0.9f) progress = 0.9f;
			if (progress == 0.9f && allowSceneActivation)
			{
				isDone = true;
				progress = 1f;
				Engine.updateHooks.Remove(Advance);
				Engine.pendingScene = scene;
			}
		}
	}
}

// Helpers the scene builders use to lay out objects by path, as a Unity scene file would hold them.
using System;
using System.Linq;
using UnityEngine;

namespace Example
{
	public static class Kit
	{
		/// <summary>The object at a slash path, made with its missing parents if it is not there yet.</summary>
		public static GameObject Obj(string path, params Type[] comps) { return Make(path, false, comps); }
		/// <summary>The same for a UI object: new objects get a RectTransform.</summary>
		public static GameObject UI(string path, params Type[] comps) { return Make(path, true, comps); }

		static GameObject Make(string path, bool ui, Type[] comps)
		{
			GameObject g = null;
			foreach (var part in path.Split('/'))
			{
				Transform t = g == null ? Engine.RootObjects().FirstOrDefault(r => r.name == part)?.transform : g.transform.Find(part);
				if (t != null) { g = t.gameObject; continue; }
				var n = ui ? new GameObject(part, typeof(RectTransform)) : new GameObject(part);
				if (g != null) n.transform.SetParent(g.transform, false);
				g = n;
			}
			AddMissing(g, comps);
			return g;
		}

		static void AddMissing(GameObject g, Type[] comps)
		{
			foreach (var t in comps) if (g.GetComponent(t) == null) g.AddComponent(t);
		}

		/// <summary>The component of a type on the object at a path, added when missing.</summary>
		public static T Add<T>(string path) where T : Component { return (T)Obj(path, typeof(T)).GetComponent(typeof(T)); }
		public static T AddUI<T>(string path) where T : Component { return (T)UI(path, typeof(T)).GetComponent(typeof(T)); }

		/// <summary>The scene's main camera (orthographic, tagged MainCamera) at height y, 10 units in front.</summary>
		public static GameObject MainCamera(float y, float size)
		{
			var cam = Obj("Main Camera", typeof(Camera)).Tag("MainCamera").At(0, y, -10);
			cam.GetComponent<Camera>().orthographicSize = size;
			return cam;
		}

		public static GameObject At(this GameObject g, float x, float y, float z = 0) { g.transform.localPosition = new Vector3(x, y, z); return g; }
		public static GameObject Tag(this GameObject g, string tag) { g.tag = tag; return g; }
		public static GameObject Off(this GameObject g) { g.SetActive(false); return g; }
	}
}

// Stand-in for the LeanTween tweening library (LeanTween, LTDescr, LeanTweenType): tweens advanced once a frame by the engine stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only these three eases exist in this stub, while LeanTween itself offers many more, such as
/// easeOutElastic, easeInOutSine and punch.
/// </summary>
public enum LeanTweenType { linear, easeInQuad, easeOutQuad }

public class LTDescr
{
	public int id { get; internal set; }
	internal GameObject target;
	internal bool hasTarget, started, done, destroyOnComplete;
	internal float delay, time, passed;
	internal int legsLeft = 1;            // legs still to run (a ping-pong round is two legs; -1 runs for ever)
	internal bool back;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal Func<Action<float>> begin;   // reads the start value when the delay ends and returns what applies a ratio
	internal Action<float> apply;
	internal Action onComplete;
	internal Action<float> onUpdateFloat;
	internal Action<Vector3> onUpdateVector3;

	public LTDescr setEase(LeanTweenType e) { ease = e; return this; }
	public LTDescr setDelay(float d) { delay = d; return this; }
	public LTDescr setOnComplete(Action a) { onComplete = a; return this; }
	public LTDescr setOnUpdate(Action<float> a) { onUpdateFloat = a; return this; }
	public LTDescr setOnUpdate(Action<Vector3> a) { onUpdateVector3 = a; return this; }
	public LTDescr setLoopPingPong(int loops = -1) { legsLeft = loops <= 0 ? -1 : loops * 2; return this; }
	public LTDescr setDestroyOnComplete(bool d) { destroyOnComplete = d; return this; }

	float Eased(float r)
	{
		switch (ease)
		{
			case LeanTweenType.easeInQuad: return r * r;
			case LeanTweenType.easeOutQuad: return 1 - (1 - r) * (1 - r);
			default: return r;
		}
	}

	// one frame; true when the tween has finished
	internal bool Step(float dt)
	{
		if (!started)
		{
			delay -= dt;
			if (delay > 1e-5f) return false;
			dt = -delay > 1e-5f ? -delay : 0;   // the part of the frame after the delay
			started = true;
			apply = begin != null ? begin() : null;
		}
		passed += dt;
		bool end = passed >= time - 1e-5f;
		float r = end ? 1 : Mathf.Clamp01(passed / time);
		float v = Eased(back ? 1 - r : r);
		apply?.Invoke(v);
		if (!end) return false;
		if (legsLeft > 0) legsLeft--;
		if (legsLeft == 0) return true;
		back = !back;
		passed = Math.Max(0, passed - time);
		return false;
	}
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static int nextId = 1;
	static bool hooked;

	static void Hook()
	{
		if (hooked) return;
		hooked = true;
		Engine.updateHooks.Add(Update);
		Engine.resetHooks.Add(Reset);
	}

	// A fresh run: no tweens, ids from 1.
	public static void Reset() { foreach (var t in tweens) t.done = true; tweens.Clear(); nextId = 1; }


	static void Update()
	{
		foreach (var t in tweens.ToArray())
		{
			if (t.done) continue;
			if (t.hasTarget && t.target == null) { Remove(t); continue; }
			bool finished;
			try { finished = t.Step(Time.deltaTime); }
			catch (Exception ex) { Engine.LogException(ex); continue; }
			if (!finished) continue;
			Remove(t);
			try
			{
				t.onComplete?.Invoke();
				if (t.destroyOnComplete && t.target != null) UnityEngine.Object.Destroy(t.target);
			}
			catch (Exception ex) { Engine.LogException(ex); }
		}
	}
	static void Remove(LTDescr t) { t.done = true; tweens.Remove(t); }

	static LTDescr Add(GameObject target, float time, Func<Action<float>> begin)
	{
		Hook();
		var t = new LTDescr { id = nextId++, target = target, hasTarget = !ReferenceEquals(target, null), time = time, begin = begin };
		tweens.Add(t);
		if (time <= 0) t.Step(0);   // as the library does: a tween of time 0 applies when it is made
		return t;
	}
	static float Lerp(float a, float b, float v) { return a + (b - a) * v; }
	static Vector3 Lerp(Vector3 a, Vector3 b, float v) { return a + (b - a) * v; }
	static Color Lerp(Color a, Color b, float v) { return new Color(Lerp(a.r, b.r, v), Lerp(a.g, b.g, v), Lerp(a.b, b.b, v), Lerp(a.a, b.a, v)); }

	// ---- calls and values ----
	public static LTDescr delayedCall(float delayTime, Action callback) { return delayedCall(null, delayTime, callback); }
	public static LTDescr delayedCall(GameObject gameObject, float delayTime, Action callback)
	{
		return Add(gameObject, delayTime, null).setOnComplete(callback);
	}

	public static LTDescr value(GameObject gameObject, float from, float to, float time)
	{
		LTDescr d = null;
		return d = Add(gameObject, time, () => v => d.onUpdateFloat?.Invoke(Lerp(from, to, v)));
	}
	public static LTDescr value(GameObject gameObject, Vector3 from, Vector3 to, float time)
	{
		LTDescr d = null;
		return d = Add(gameObject, time, () => v => d.onUpdateVector3?.Invoke(Lerp(from, to, v)));
	}

	// ---- position ----
	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, time, () => { Vector3 from = t.position; return v => t.position = Lerp(from, to, v); });
	}
	public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
	{
		return Add(rectTrans.gameObject, time, () => { Vector3 from = rectTrans.anchoredPosition3D; return v => rectTrans.anchoredPosition3D = Lerp(from, to, v); });
	}
	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, time, () => { Vector3 from = t.localPosition; return v => t.localPosition = Lerp(from, to, v); });
	}
	public static LTDescr moveY(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, time, () => { float from = t.position.y; return v => { Vector3 p = t.position; p.y = Lerp(from, to, v); t.position = p; }; });
	}
	public static LTDescr moveX(RectTransform rectTrans, float to, float time)
	{
		return Add(rectTrans.gameObject, time, () => { float from = rectTrans.anchoredPosition.x; return v => { Vector2 p = rectTrans.anchoredPosition; p.x = Lerp(from, to, v); rectTrans.anchoredPosition = p; }; });
	}
	public static LTDescr moveY(RectTransform rectTrans, float to, float time)
	{
		return Add(rectTrans.gameObject, time, () => { float from = rectTrans.anchoredPosition.y; return v => { Vector2 p = rectTrans.anchoredPosition; p.y = Lerp(from, to, v); rectTrans.anchoredPosition = p; }; });
	}

	// ---- rotation, scale, size ----
	public static LTDescr rotateZ(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, time, () =>
		{
			Vector3 e = t.localEulerAngles;
			return v => t.localRotation = Quaternion.Euler(e.x, e.y, Lerp(e.z, to, v));
		});
	}
	// turns by `add` degrees in total around an axis of the object's own space
	public static LTDescr rotateAroundLocal(GameObject gameObject, Vector3 axis, float add, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, time, () => { Quaternion from = t.localRotation; return v => t.localRotation = from * Quaternion.AngleAxis(add * v, axis); });
	}
	public static LTDescr rotateAroundLocal(RectTransform rectTrans, Vector3 axis, float add, float time) { return rotateAroundLocal(rectTrans.gameObject, axis, add, time); }
	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, time, () => { Vector3 from = t.localScale; return v => t.localScale = Lerp(from, to, v); });
	}
	public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time) { return scale(rectTrans.gameObject, to, time); }
	public static LTDescr size(RectTransform rectTrans, Vector2 to, float time)
	{
		return Add(rectTrans.gameObject, time, () => { Vector3 from = rectTrans.sizeDelta; return v => rectTrans.sizeDelta = Lerp(from, to, v); });
	}

	// ---- colour ----
	// The colours a GameObject shows: its and its children's sprite renderers, other renderers' materials and graphics.
	static List<(Func<Color> get, Action<Color> set)> Colours(GameObject gameObject)
	{
		var list = new List<(Func<Color>, Action<Color>)>();
		foreach (var r in gameObject.GetComponentsInChildren<Renderer>(true))
		{
			if (r is SpriteRenderer sr) list.Add((() => sr.color, c => sr.color = c));
			else { Material m = r.material; list.Add((() => m.color, c => m.color = c)); }
		}
		foreach (var g in gameObject.GetComponentsInChildren<Graphic>(true)) list.Add((() => g.color, c => g.color = c));
		return list;
	}
	static Func<Action<float>> Fade(List<(Func<Color> get, Action<Color> set)> targets, float to)
	{
		return () =>
		{
			var from = targets.ConvertAll(x => x.get().a);
			return v => { for (int i = 0; i < targets.Count; i++) { Color c = targets[i].get(); c.a = Lerp(from[i], to, v); targets[i].set(c); } };
		};
	}

	public static LTDescr alpha(GameObject gameObject, float to, float time) { return Add(gameObject, time, Fade(Colours(gameObject), to)); }
	// the alpha of the UI graphic on the rect
	public static LTDescr alpha(RectTransform rectTrans, float to, float time)
	{
		var targets = new List<(Func<Color>, Action<Color>)>();
		Graphic g = rectTrans.GetComponent<Graphic>();
		if (g != null) targets.Add((() => g.color, c => g.color = c));
		return Add(rectTrans.gameObject, time, Fade(targets, to));
	}
	// the alpha of the vertex colours of the object's mesh (or of its text)
	public static LTDescr alphaVertex(GameObject gameObject, float to, float time)
	{
		var targets = new List<(Func<Color>, Action<Color>)>();
		MeshFilter mf = gameObject.GetComponent<MeshFilter>();
		if (mf != null)
		{
			Mesh mesh = mf.mesh;
			targets.Add((() => mesh.colors.Length > 0 ? mesh.colors[0] : Color.white, c =>
			{
				Color[] cs = mesh.colors;
				if (cs.Length != mesh.vertexCount) { cs = new Color[mesh.vertexCount]; for (int i = 0; i < cs.Length; i++) cs[i] = Color.white; }
				for (int i = 0; i < cs.Length; i++) cs[i].a = c.a;
				mesh.colors = cs;
			}));
		}
		Graphic g = gameObject.GetComponent<Graphic>();
		if (g != null) targets.Add((() => g.color, c => g.color = c));
		return Add(gameObject, time, Fade(targets, to));
	}
	public static LTDescr color(GameObject gameObject, Color to, float time)
	{
		var targets = Colours(gameObject);
		return Add(gameObject, time, () =>
		{
			var from = targets.ConvertAll(x => x.get());
			return v => { for (int i = 0; i < targets.Count; i++) targets[i].set(Lerp(from[i], to, v)); };
		});
	}

	// ---- cancelling (no onComplete) ----
	public static void cancel(GameObject gameObject)
	{
		foreach (var t in tweens.ToArray()) if (t.hasTarget && ReferenceEquals(t.target, gameObject)) Remove(t);
	}
	public static void cancel(RectTransform rectTrans) { cancel(rectTrans.gameObject); }
	public static void cancel(int uniqueId)
	{
		foreach (var t in tweens.ToArray()) if (t.id == uniqueId) Remove(t);
	}
}

// Stands in for Unity's physics: rigidbodies, colliders, joints, contacts (delivered by the host through Contacts),
// Physics.IgnoreCollision and Physics2D.Raycast. Forces change velocity and velocity moves the body in the fixed
// step; no gravity, no collision detection, joints hold their settings (a hinge motor turns its body, a configurable
// joint anchored to the world drives its body to its target position).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
	}

	static class PhysMath
	{
		internal static float At(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
		internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		internal static Vector3 Clamp(Vector3 p, Bounds b)
		{
			Vector3 lo = b.min, hi = b.max;
			return new Vector3(Mathf.Clamp(p.x, lo.x, hi.x), Mathf.Clamp(p.y, lo.y, hi.y), Mathf.Clamp(p.z, lo.z, hi.z));
		}
		static Bounds Around(IEnumerable<Vector3> points, float pad)
		{
			var ps = points.ToList();
			var lo = new Vector3(ps.Min(p => p.x) - pad, ps.Min(p => p.y) - pad, ps.Min(p => p.z) - pad);
			var hi = new Vector3(ps.Max(p => p.x) + pad, ps.Max(p => p.y) + pad, ps.Max(p => p.z) + pad);
			return new Bounds((lo + hi) * 0.5f, hi - lo);
		}
		// world AABB of a box given in the transform's local space
		internal static Bounds Box(Transform t, Vector3 center, Vector3 size)
		{
			return Around(Enumerable.Range(0, 8).Select(i => t.TransformPoint(center + new Vector3(
				(i & 1) == 0 ? -size.x / 2 : size.x / 2, (i & 2) == 0 ? -size.y / 2 : size.y / 2, (i & 4) == 0 ? -size.z / 2 : size.z / 2))), 0);
		}
		internal static Bounds Segment(Vector3 a, Vector3 b, float radius) { return Around(new[] { a, b }, radius); }
		// whether the line along world z through (p.x, p.y) crosses the local box center±size/2 (flat: x and y only, as 2D colliders)
		internal static bool LineHitsBox(Transform t, Vector2 p, Vector3 center, Vector3 size, bool flat)
		{
			Vector3 o = t.InverseTransformPoint(new Vector3(p.x, p.y, 0)), d = t.InverseTransformPoint(new Vector3(p.x, p.y, 1)) - o;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < (flat ? 2 : 3); i++)
			{
				float lo = At(center, i) - Mathf.Abs(At(size, i)) / 2, hi = At(center, i) + Mathf.Abs(At(size, i)) / 2, oi = At(o, i), di = At(d, i);
				if (Mathf.Abs(di) < 1e-9f) { if (oi < lo || oi > hi) return false; continue; }
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				tmin = Mathf.Max(tmin, Mathf.Min(t1, t2));
				tmax = Mathf.Min(tmax, Mathf.Max(t1, t2));
				if (tmin > tmax) return false;
			}
			return true;
		}
		// distance in the XY plane from p to the segment a-b
		internal static float Distance2D(Vector2 p, Vector2 a, Vector2 b)
		{
			Vector2 ab = b - a;
			float len = ab.sqrMagnitude, k = len > 0 ? Mathf.Clamp01(((p.x - a.x) * ab.x + (p.y - a.y) * ab.y) / len) : 0;
			return (p - (a + ab * k)).magnitude;
		}
	}

	public class Rigidbody : Component
	{
		Vector3 v, w, dv, dw;
		bool sleeping;
		float restTime;
		const float SleepThreshold = 0.005f, SleepDelay = 0.4f;
		public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f;
		public bool isKinematic, useGravity = true;
		public RigidbodyConstraints constraints;

		public Vector3 velocity { get { return v; } set { v = value; WakeUp(); } }
		public Vector3 angularVelocity { get { return w; } set { w = value; WakeUp(); } }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		Vector3 Change(Vector3 f, ForceMode mode)
		{
			float m = Mathf.Max(mass, 1e-7f);
			switch (mode)
			{
				case ForceMode.Force: return f / m * Time.fixedDeltaTime;
				case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
				case ForceMode.Impulse: return f / m;
				default: return f;
			}
		}
		// forces gather until the next physics step, as in Unity; torques act on a body whose inertia is its mass
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic || force == Vector3.zero) return;
			dv += Change(force, mode); WakeUp();
		}
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { AddForce(transform.rotation * force, mode); }
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic || torque == Vector3.zero) return;
			dw += Change(torque, mode); WakeUp();
		}
		public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { AddTorque(transform.rotation * torque, mode); }
		public void AddForceAtPosition(Vector3 force, Vector3 at, ForceMode mode = ForceMode.Force)
		{
			AddForce(force, mode);
			AddTorque(PhysMath.Cross(at - position, force), mode);
		}
		public void Sleep() { sleeping = true; v = w = dv = dw = Vector3.zero; }
		public void WakeUp() { sleeping = false; restTime = 0; }
		public bool IsSleeping() { return sleeping; }

		Vector3 Freeze(Vector3 x, RigidbodyConstraints cx, RigidbodyConstraints cy, RigidbodyConstraints cz)
		{
			return new Vector3((constraints & cx) != 0 ? 0 : x.x, (constraints & cy) != 0 ? 0 : x.y, (constraints & cz) != 0 ? 0 : x.z);
		}

		internal override void EngineFixedStep(float dt)
		{
			if (isKinematic) { dv = dw = Vector3.zero; return; }
			foreach (var cf in GetComponents<ConstantForce>()) if (cf.enabled) cf.Apply(this);
			if (sleeping) return;
			v += dv; w += dw;
			dv = dw = Vector3.zero;
			v *= 1f / (1f + drag * dt);
			w *= 1f / (1f + angularDrag * dt);
			v = Freeze(v, RigidbodyConstraints.FreezePositionX, RigidbodyConstraints.FreezePositionY, RigidbodyConstraints.FreezePositionZ);
			w = Freeze(w, RigidbodyConstraints.FreezeRotationX, RigidbodyConstraints.FreezeRotationY, RigidbodyConstraints.FreezeRotationZ);
			if (w.magnitude > maxAngularVelocity) w = maxAngularVelocity > 0 ? w.normalized * maxAngularVelocity : Vector3.zero;
			if (0.5f * (v.sqrMagnitude + w.sqrMagnitude) < SleepThreshold)
			{
				restTime += dt;
				if (restTime >= SleepDelay) { Sleep(); return; }
			}
			else restTime = 0;
			if (v.sqrMagnitude == 0 && w.sqrMagnitude == 0) return;
			// child bodies are simulated on their own: they keep their world pose when this one moves
			var kids = GetComponentsInChildren<Rigidbody>(true).Where(r => r != this && !r.isKinematic)
				.Select(r => (t: r.transform, p: r.transform.position, q: r.transform.rotation)).ToList();
			Transform tr = transform;
			tr.position += v * dt;
			if (w.sqrMagnitude > 0) tr.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * tr.rotation;
			foreach (var k in kids) { k.t.position = k.p; k.t.rotation = k.q; }
		}
	}

	public class ConstantForce : Behaviour
	{
		public Vector3 force, relativeForce, torque;
		internal void Apply(Rigidbody rb)
		{
			rb.AddForce(force); rb.AddRelativeForce(relativeForce);
			rb.AddTorque(torque);
		}
	}

	// ---------------- colliders ----------------
	public abstract class Collider : Behaviour, MouseEvents.IPointTarget
	{
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
		public abstract Bounds bounds { get; }
		internal abstract bool Contains(Vector2 p);
		bool MouseEvents.IPointTarget.ContainsPoint(Vector2 p) { return Contains(p); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds { get { return PhysMath.Box(transform, center, size); } }
		internal override bool Contains(Vector2 p) { return PhysMath.LineHitsBox(transform, p, center, size, false); }
	}

	// no meshes here: the collider stands for a unit cube (Unity's default mesh)
	public class MeshCollider : Collider
	{
		public bool convex;
		public override Bounds bounds { get { return PhysMath.Box(transform, Vector3.zero, Vector3.one); } }
		internal override bool Contains(Vector2 p) { return PhysMath.LineHitsBox(transform, p, Vector3.zero, Vector3.one, false); }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
		public int direction = 1;
		// the capsule in world space: its segment's ends and radius, scaled as Unity scales it
		void World(out Vector3 a, out Vector3 b, out float r)
		{
			Vector3 s = transform.lossyScale;
			float axisScale = Mathf.Abs(PhysMath.At(s, direction));
			float other = Mathf.Max(Mathf.Abs(PhysMath.At(s, (direction + 1) % 3)), Mathf.Abs(PhysMath.At(s, (direction + 2) % 3)));
			r = radius * other;
			float half = Mathf.Max(0, height * axisScale / 2 - r);
			Vector3 axis = transform.rotation * (direction == 0 ? Vector3.right : direction == 1 ? Vector3.up : Vector3.forward);
			Vector3 c = transform.TransformPoint(center);
			a = c + axis * half; b = c - axis * half;
		}
		public override Bounds bounds { get { World(out var a, out var b, out var r); return PhysMath.Segment(a, b, r); } }
		internal override bool Contains(Vector2 p) { World(out var a, out var b, out var r); return PhysMath.Distance2D(p, a, b) <= r; }
	}

	public abstract class Collider2D : Behaviour, MouseEvents.IPointTarget
	{
		public Vector2 offset;
		internal abstract bool Contains(Vector2 p);
		bool MouseEvents.IPointTarget.ContainsPoint(Vector2 p) { return Contains(p); }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override bool Contains(Vector2 p) { return PhysMath.LineHitsBox(transform, p, offset, size, true); }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override bool Contains(Vector2 p)
		{
			Vector3 s = transform.lossyScale;
			return (p - (Vector2)transform.TransformPoint(offset)).magnitude <= radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
		}
	}

	// ---------------- joints ----------------
	public struct JointSpring { public float spring, damper, targetPosition; }
	public struct JointMotor { public float targetVelocity, force; }

	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor;
		public Vector3 axis = Vector3.forward; // Unity's default is x; the hinges of this 2.5D game turn about z
	}

	public class HingeJoint : Joint
	{
		public bool useSpring, useLimits, useMotor;
		public JointSpring spring;
		public JointMotor motor;
		// a motor turns its body about the hinge at targetVelocity degrees per second (the spring and limits are not solved)
		internal override void EngineFixedStep(float dt)
		{
			var rb = GetComponent<Rigidbody>();
			if (!useMotor || motor.targetVelocity == 0 || rb == null || rb.isKinematic) return;
			transform.RotateAround(transform.TransformPoint(anchor), transform.TransformDirection(axis), motor.targetVelocity * dt);
		}
	}

	// anchored to the world (no connected body), its drive pulls the body to targetPosition from where it started, as a
	// critically damped spring (the drive's settings, motions and limits are not solved)
	public class ConfigurableJoint : Joint
	{
		public Vector3 targetPosition;
		[NonSerialized] Vector3 home;
		[NonSerialized] bool hasHome;   // a copy finds its own
		internal override void EngineFixedStep(float dt)
		{
			var rb = GetComponent<Rigidbody>();
			if (rb == null) return;
			if (!hasHome) { home = rb.position; hasHome = true; }
			if (ReferenceEquals(connectedBody, null)) rb.AddForce((home + targetPosition - rb.position) * 10f - rb.velocity * 6f, ForceMode.Acceleration);
		}
	}

	// ---------------- contacts and queries ----------------
	public struct ContactPoint
	{
		public Collider otherCollider;
		public Vector3 point;
	}

	public class Collision
	{
		internal Collider other;
		internal Vector3 relative;
		internal ContactPoint[] points;
		public Collider collider { get { return other; } }
		public Rigidbody rigidbody { get { return other.attachedRigidbody; } }
		public GameObject gameObject { get { var rb = rigidbody; return rb != null ? rb.gameObject : other.gameObject; } }
		public Vector3 relativeVelocity { get { return relative; } }
		public ContactPoint[] contacts { get { return points; } }
	}

	public struct RaycastHit { }

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static Physics() { Engine.resetHooks.Add(ignored.Clear); }
		public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
		{
			if (a == null || b == null) throw new NullReferenceException("IgnoreCollision needs two colliders");
			if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); }
			else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
		}
		public static bool GetIgnoreCollision(Collider a, Collider b) { return ignored.Contains((a, b)); }
	}

	public static class Physics2D
	{
		// a point test at origin (the game casts with a zero direction): the topmost enabled 2D collider there
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			Collider2D hit = Engine.Live().Where(g => g.activeInHierarchy && g.layer != 2)
				.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => !c.destroyed && c.enabled && c.Contains(origin))
				.Select((c, i) => (c, i)).OrderBy(x => x.c.transform.position.z).ThenByDescending(x => x.i).Select(x => x.c).FirstOrDefault();
			return new RaycastHit2D { collider = hit, point = hit != null ? origin : Vector2.zero };
		}
	}

	/// <summary>The host's physics contacts: both sides get the message, on the collider's object and on its rigidbody's object.</summary>
	public static class Contacts
	{
		/// <summary>OnTriggerEnter/Exit(Collider) to both objects; false when there is no such contact (no enabled collider, none a trigger, or ignored).</summary>
		public static bool Trigger(GameObject a, GameObject b, bool enter)
		{
			Collider ca = Pick(a, true), cb = Pick(b, true);
			if (!Live(ca) || !Live(cb) || !(ca.isTrigger || cb.isTrigger) || Physics.GetIgnoreCollision(ca, cb)) return false;
			string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
			Send(ca, message, cb);
			Send(cb, message, ca);
			return true;
		}

		/// <summary>OnCollisionEnter/Exit(Collision) to both objects, each describing the other; relativeVelocity is a's (b gets its opposite),
		/// by default the difference of their rigidbodies' velocities. False when there is no such contact (a trigger, disabled or ignored).</summary>
		public static bool Collide(GameObject a, GameObject b, bool enter, Vector3 relativeVelocity = default(Vector3))
		{
			Collider ca = Pick(a, false), cb = Pick(b, false);
			if (!Live(ca) || !Live(cb) || ca.isTrigger || cb.isTrigger || Physics.GetIgnoreCollision(ca, cb)) return false;
			if (relativeVelocity == Vector3.zero) relativeVelocity = Velocity(ca) - Velocity(cb);
			Collision ab = Make(ca, cb, relativeVelocity, enter), ba = Make(cb, ca, -relativeVelocity, enter);
			string message = enter ? "OnCollisionEnter" : "OnCollisionExit";
			Send(ca, message, ab);
			Send(cb, message, ba);
			return true;
		}

		static Collider Pick(GameObject g, bool trigger)
		{
			return g == null ? null : g.GetComponents<Collider>().OrderBy(c => !c.enabled).ThenBy(c => c.isTrigger != trigger).FirstOrDefault();
		}
		static bool Live(Collider c) { return c != null && c.enabled && c.gameObject.activeInHierarchy; }
		static Vector3 Velocity(Collider c) { var rb = c.attachedRigidbody; return rb != null ? rb.velocity : Vector3.zero; }
		static Collision Make(Collider self, Collider other, Vector3 relative, bool enter)
		{
			var point = new ContactPoint { otherCollider = other, point = PhysMath.Clamp(other.bounds.center, self.bounds) };
			return new Collision { other = other, relative = relative, points = enter ? new[] { point } : new ContactPoint[0] };
		}
		static void Send(Collider c, string message, object arg)
		{
			GameObject body = c.attachedRigidbody?.gameObject;
			c.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			if (body != null && body != c.gameObject) body.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}
	}
}

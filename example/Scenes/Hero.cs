// The hero, as move_controller_script, napatie_skript, dotyk_koncatina, crevo_skript, detektor_padu_skript,
// dotyk_drtenie(2), kolizia_zvuk_hit_koncatina, HingeJointTarget, typ_skript, pankoControllerScript and
// Awesome2DCamera look it up:
//   panko
//     ragdoll_panko        Rigidbody, CapsuleCollider (the walking capsule, centre 1.88 below the root), move_controller_script
//       torso, head, {front,back}_arm_{upper,lower}, {front,back}_hand, {front,back}_leg_{upper,lower}, {front,back}_foot_r
//                          the limbs, tagged "koncatina", each hinged to its parent limb (the torso to ragdoll_panko)
//       head/gramec       PlaySound with the hero's sounds as children
//       .../krv*           the blood shown when a limb is torn off (inactive)
//       .../guts/crevo*    the guts that hang out of a torn part (tagged "ud"; move_controller_script switches guts off)
//                          (crevo03 of the front upper limbs belongs to the lower limb)
//       {front,back}_hand_joint   the grips that hold a ledge (move_controller_script switches them off)
//       cupacik            the body that the crawling hero pushes (move_controller_script switches it off)
//     animacia_panko       Animator, pankoControllerScript and the bones that the hinges follow
//     detektor_padu        detektor_padu_skript: a trigger that follows the torso and measures falls
//     udy                  where torn limbs go
//     guts_v_pankovi       where guts that stay in the body go
using System.Collections.Generic;
using UnityEngine;

namespace Example
{
	public static partial class Scenes
	{
		// a limb: its parent limb (for the hinge and the bone), its centre relative to the root, its size
		// (width, length), the top of the limb (the hinge's anchor, local) and its sprite order
		struct HeroPart
		{
			public string name, parent;
			public Vector2 at, size;
			public int order;
			public bool capsuleAcross, trigger;
			public HeroPart(string name, string parent, float x, float y, float w, float h, int order, bool across = false, bool trigger = false)
			{
				this.name = name; this.parent = parent; at = new Vector2(x, y); size = new Vector2(w, h); this.order = order;
				capsuleAcross = across; this.trigger = trigger;
			}
		}

		// a standing pose facing right: the torso 1 unit tall centred on the root, feet bottoms 1.9 below it
		static readonly HeroPart[] heroParts =
		{
			new HeroPart("torso", null, 0, 0, 0.5f, 1f, 10),
			new HeroPart("head", "torso", 0, 0.85f, 0.6f, 0.7f, 11),
			new HeroPart("back_arm_upper", "torso", -0.05f, 0.2f, 0.2f, 0.45f, 3),
			new HeroPart("back_arm_lower", "back_arm_upper", -0.05f, -0.2f, 0.18f, 0.45f, 2),
			new HeroPart("back_hand", "back_arm_lower", -0.05f, -0.5f, 0.16f, 0.2f, 1, trigger: true),
			new HeroPart("back_leg_upper", "torso", -0.1f, -0.8f, 0.24f, 0.65f, 6),
			new HeroPart("back_leg_lower", "back_leg_upper", -0.1f, -1.4f, 0.2f, 0.65f, 5),
			new HeroPart("back_foot_r", "back_leg_lower", 0f, -1.8f, 0.35f, 0.2f, 4, across: true),
			new HeroPart("front_leg_upper", "torso", 0.1f, -0.8f, 0.24f, 0.65f, 14),
			new HeroPart("front_leg_lower", "front_leg_upper", 0.1f, -1.4f, 0.2f, 0.65f, 13),
			new HeroPart("front_foot_r", "front_leg_lower", 0.2f, -1.8f, 0.35f, 0.2f, 12, across: true),
			new HeroPart("front_arm_upper", "torso", 0.05f, 0.2f, 0.2f, 0.45f, 17),
			new HeroPart("front_arm_lower", "front_arm_upper", 0.05f, -0.2f, 0.18f, 0.45f, 16),
			new HeroPart("front_hand", "front_arm_lower", 0.05f, -0.5f, 0.16f, 0.2f, 15, trigger: true),
		};

		// the blood each part shows, by napatie_skript: on the part itself when it or a neighbour tears
		static readonly Dictionary<string, string[]> heroBlood = new Dictionary<string, string[]>
		{
			{ "torso", new[] { "krv_neck", "krv01", "krv02", "krv03", "krv04", "krv_arm", "krv_leg" } },
			{ "head", new[] { "krv" } },
			{ "front_arm_upper", new[] { "krv_torso", "krv_arm" } },
			{ "back_arm_upper", new[] { "krv_torso", "krv_arm" } },
			{ "front_arm_lower", new[] { "krv_arm", "krv_hand" } },
			{ "back_arm_lower", new[] { "krv_arm", "krv_hand" } },
			{ "front_hand", new[] { "krv" } },
			{ "back_hand", new[] { "krv" } },
			{ "front_leg_upper", new[] { "krv_torso", "krv_leg" } },
			{ "back_leg_upper", new[] { "krv_torso", "krv_leg" } },
			{ "front_leg_lower", new[] { "krv_leg", "krv_foot" } },
			{ "back_leg_lower", new[] { "krv_leg", "krv_foot" } },
			{ "front_foot_r", new[] { "krv" } },
			{ "back_foot_r", new[] { "krv" } },
		};

		// the parts that carry guts (napatie_skript lets the head's out after 0.5 s and moves the upper legs' to the Default layer)
		static readonly string[] heroGuts = { "head", "front_arm_upper", "back_arm_upper", "front_leg_upper", "back_leg_upper" };

		// the sounds that move_controller_script and kolizia_zvuk_hit_koncatina play through head/gramec, with their lengths;
		// the numbered ones are picked by _moje.random_range, whose upper bound is inclusive
		static IEnumerable<(string, float)> HeroSounds()
		{
			for (int i = 1; i <= 4; i++) yield return ("telo_hit0" + i, 0.5f);   // zahraj_telo_hit: 1..4
			for (int i = 1; i <= 5; i++) yield return ("blood0" + i, 0.8f);      // zahraj_blood: 1..5
			for (int i = 1; i <= 5; i++) yield return ("mhurt0" + i, 1f);        // zahraj_hurt: 1..5
			for (int i = 1; i <= 5; i++) yield return ("fhurt0" + i, 1f);
			for (int i = 1; i <= 3; i++) yield return ("kost0" + i, 0.6f);       // zahraj_kost: 1..3
			yield return ("mjump01", 0.6f);
			yield return ("fjump01", 0.6f);
			yield return ("footstep01", 0.3f);
			yield return ("footstep02", 0.3f);
			yield return ("striekanie01", 1.5f);
			yield return ("falling01", 3f);
			yield return ("falling01_female", 3f);
		}

		/// <summary>The hero standing with its torso centred on (x, y), feet 1.9 below.</summary>
		public static GameObject Hero(float x, float y)
		{
			var panko = Kit.Obj("panko").At(x, y);
			const string root = "panko/ragdoll_panko";

			// ---- the root body: the controller drives it, the capsule at the feet carries the standing hero
			var ragdoll = Kit.Obj(root);
			var rootRb = ragdoll.AddComponent<Rigidbody>();
			rootRb.mass = 10;
			rootRb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
			var cap = ragdoll.AddComponent<CapsuleCollider>();
			cap.center = new Vector3(0, -1.88f, 0);   // the standing offset that the controller's tweens return to
			cap.radius = 0.25f;
			cap.height = 0.6f;

			// ---- the animated skeleton: one bone per limb, nested as the limbs are hinged
			var anim = Kit.Add<Animator>("panko/animacia_panko");
			anim.currentStateName = "panko01_idle";
			Kit.Add<pankoControllerScript>("panko/animacia_panko");
			var bonePath = new Dictionary<string, string>();
			foreach (var p in heroParts)
			{
				string parentPath = p.parent == null ? "panko/animacia_panko" : bonePath[p.parent];
				Vector2 parentAt = p.parent == null ? Vector2.zero : HeroPartOf(p.parent).at;
				bonePath[p.name] = parentPath + "/" + p.name + "_kost";
				Kit.Obj(bonePath[p.name]).At(p.at.x - parentAt.x, p.at.y - parentAt.y);
			}

			// ---- the limbs: placed first, so that each hinge takes the standing pose as its rest pose
			var rbs = new Dictionary<string, Rigidbody>();
			foreach (var p in heroParts)
			{
				var g = Kit.Obj(root + "/" + p.name).At(p.at.x, p.at.y).Tag("koncatina");
				var rb = g.AddComponent<Rigidbody>();
				rb.constraints = p.name.Contains("foot")
					? RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY
					: RigidbodyConstraints.FreezePositionZ;
				rbs[p.name] = rb;
				var col = g.AddComponent<CapsuleCollider>();
				col.direction = p.capsuleAcross ? 0 : 1;
				col.radius = (p.capsuleAcross ? p.size.y : p.size.x) / 2;
				col.height = p.capsuleAcross ? p.size.x : p.size.y;
				col.isTrigger = p.trigger;   // the hands are triggers (they find ledges); napatie_skript makes torn ones solid
			}
			rbs["ragdoll_panko"] = rootRb;

			foreach (var p in heroParts)
			{
				string path = root + "/" + p.name;
				var g = Kit.Obj(path);
				var hj = g.AddComponent<HingeJoint>();
				hj.anchor = p.capsuleAcross ? new Vector3(-p.size.x / 2 + 0.05f, 0, 0) : new Vector3(0, p.size.y / 2, 0);
				hj.axis = Vector3.forward;
				hj.useSpring = true;
				hj.useLimits = true;
				hj.spring = new JointSpring { spring = 1000, damper = 60 };
				hj.connectedBody = rbs[p.parent ?? "ragdoll_panko"];
				var target = g.AddComponent<HingeJointTarget>();
				target.target = Kit.Obj(bonePath[p.name]).transform;
				g.AddComponent<napatie_skript>();
				g.AddComponent<dotyk_koncatina>();

				var sprites = new UnityEngine.Sprite[6];
				for (int t = 0; t < 6; t++) sprites[t] = UnityEngine.Sprite.Blank(p.name + "_typ" + (t + 1), p.size);
				g.AddComponent<typ_skript>().obr = sprites;
				var sr = g.AddComponent<SpriteRenderer>();
				sr.sprite = sprites[0];
				sr.sortingOrder = p.order;

				var hit = g.AddComponent<kolizia_zvuk_hit_koncatina>();
				hit.tagy = new[] { "poda", "piest" };
				hit.zvuky_string = new[] { "telo_hit01", "telo_hit02", "telo_hit03" };
				hit.rychlost_buchnutia = 1;
				hit.min_cas = 0.1f;

				if (p.name == "torso")
				{
					// crushing test: the inner points of the torso
					g.AddComponent<dotyk_drtenie>();
					Kit.Obj(path + "/detektor_drtenia1").At(0, 0.25f);
					Kit.Obj(path + "/detektor_drtenia2").At(0, -0.25f);
				}
				else g.AddComponent<dotyk_drtenie2>();   // a crushed limb is torn off (napatie_skript.urvi)

				if (p.name.EndsWith("_hand")) g.AddComponent<dotyk_konzola>();   // a hand in a ledge's trigger

				if (p.name.Contains("foot"))
				{
					// the sole's suction (prisavka), switched by the walk animation through pankoControllerScript
					var cf = g.AddComponent<ConstantForce>();
					cf.force = new Vector3(0, -40, 0);
					cf.enabled = false;
				}

				foreach (var krv in heroBlood[p.name])
				{
					var b = Kit.Obj(path + "/" + krv);
					var bsr = b.AddComponent<SpriteRenderer>();
					bsr.sprite = UnityEngine.Sprite.Blank(krv, new Vector2(0.3f, 0.3f));
					bsr.color = new Color(0.6f, 0, 0, 1);
					bsr.sortingOrder = p.order + 1;
					b.At(0, p.capsuleAcross ? 0 : p.size.y / 2).Off();
				}
			}

			// ---- the guts of a part: crevo01 hangs on the part, crevo02 on the body, crevo_breakable_suc joins them
			foreach (var name in heroGuts)
			{
				string guts = root + "/" + name + "/guts";
				var part = HeroPartOf(name);
				Kit.Obj(guts);
				Rigidbody body = rbs[part.parent ?? "ragdoll_panko"];
				var onPart = HeroGut(guts + "/crevo01", rbs[name], rbs[name], 0);
				var inBody = HeroGut(guts + "/crevo02", body, body, 0.2f);
				// its first joint is the one napatie_skript destroys, parting the two pieces
				var breakable = HeroGut(guts + "/crevo_breakable_suc", body, onPart, 0.1f);
				breakable.gameObject.AddComponent<ConfigurableJoint>().connectedBody = inBody;
				// a front upper limb's guts also hang from its lower limb (napatie_skript sends them out with the torn limb)
				if (name.StartsWith("front_")) HeroGut(guts + "/crevo03", rbs[name.Replace("upper", "lower")], rbs[name.Replace("upper", "lower")], 0.3f);
			}

			// ---- the head's sounds
			Kit.Obj(root + "/head/gramec", typeof(PlaySound));
			foreach (var (name, seconds) in HeroSounds())
			{
				var src = Kit.Add<AudioSource>(root + "/head/gramec/" + name);
				src.clip = AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
				src.playOnAwake = false;
			}

			// ---- the ledge grips: hinged to the hand now, to the ledge (first hinge) when the hero grabs it
			foreach (var side in new[] { "front", "back" })
			{
				var hand = HeroPartOf(side + "_hand");
				var grip = Kit.Obj(root + "/" + side + "_hand_joint").At(hand.at.x, hand.at.y - 0.1f);
				grip.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
				var toLedge = grip.AddComponent<HingeJoint>();
				toLedge.axis = Vector3.forward;
				var toHand = grip.AddComponent<HingeJoint>();
				toHand.axis = Vector3.forward;
				toHand.connectedBody = rbs[side + "_hand"];
			}

			// ---- what the crawling hero pushes: a small body hinged under the torso
			var cupacik = Kit.Obj(root + "/cupacik").At(0, -0.45f);
			cupacik.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
			var cc = cupacik.AddComponent<CapsuleCollider>();
			cc.radius = 0.2f;
			cc.height = 0.4f;
			var cj = cupacik.AddComponent<HingeJoint>();
			cj.axis = Vector3.forward;
			cj.connectedBody = rbs["torso"];

			// the controller last: its Awake finds all of the above
			ragdoll.AddComponent<move_controller_script>();

			// ---- the fall detector: a trigger that detektor_padu_skript keeps on the torso
			var detektor = Kit.Obj("panko/detektor_padu");
			var drb = detektor.AddComponent<Rigidbody>();
			drb.isKinematic = true;
			drb.useGravity = false;
			var dcol = detektor.AddComponent<CapsuleCollider>();
			dcol.isTrigger = true;
			dcol.radius = 0.3f;
			dcol.height = 2.2f;
			dcol.center = new Vector3(0, -0.9f, 0);
			detektor.AddComponent<detektor_padu_skript>();

			Kit.Obj("panko/udy");
			Kit.Obj("panko/guts_v_pankovi");
			return panko;
		}

		static HeroPart HeroPartOf(string name)
		{
			foreach (var p in heroParts) if (p.name == name) return p;
			throw new System.ArgumentException("no hero part " + name);
		}

		// a gut piece: tagged "ud", hung on a body by a configurable joint, remembering which body it belongs to
		static Rigidbody HeroGut(string path, Rigidbody belongsTo, Rigidbody hungOn, float down)
		{
			var g = Kit.Obj(path).At(0, -down).Tag("ud");
			var rb = g.AddComponent<Rigidbody>();
			rb.mass = 0.1f;
			rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
			var col = g.AddComponent<CapsuleCollider>();
			col.radius = 0.04f;
			col.height = 0.15f;
			var sr = g.AddComponent<SpriteRenderer>();
			sr.sprite = UnityEngine.Sprite.Blank(g.name, new Vector2(0.08f, 0.15f));
			g.AddComponent<ConfigurableJoint>().connectedBody = hungOn;
			g.AddComponent<crevo_skript>().pripojene_body = belongsTo;
			return rb;
		}
	}
}

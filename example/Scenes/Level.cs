// Scene level001, laid out as _game, well_done_skript, _ovladanie, Awesome2DCamera, restore_menu_skript and the
// level object scripts look it up:
//   Main Camera            _game, Awesome2DCamera; Canvas hangs under it as a Screen Space - Camera canvas does
//                          (1 canvas pixel = 2·orthographicSize/1080 world units), so the touch points that
//                          _ovladanie maps with ScreenToWorldPoint land on the buttons' 2D colliders
//     Canvas               gramec (sounds), time_txt, level_txt, zivoty_txt (+ particles), hviezdicky, pause_btn,
//                          ovladanie (buttons and joysticks), well_done, failed, options_menu
//   panko                  the hero (Hero), torso at (0, 1.9), feet on the floor at y 0
//   bordel                 where shots, shards and explosions go
//   border_left/right      the camera's limits
//   the level from x 10 to 200 (the floor "poda" with a pool and a gap, three stars), then ciel (the goal)
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

namespace Example
{
	public static partial class Scenes
	{
		static void Level001()
		{
			// ---- the camera: _game runs the level, Awesome2DCamera follows ragdoll_panko/head between the borders
			var cam = Kit.MainCamera(2, 5);
			cam.AddComponent<_game>();
			var a2d = cam.AddComponent<Awesome2DCamera>();
			a2d.offset = new Vector3(0, 0.1f, 0);   // the camera settles 5 × offset above the head
			a2d.facing_offset = 0.4f;               // and 5 × this ahead of it
			a2d.rychlost_svengu = 1;
			Kit.Obj("border_left").At(-10, 0);
			Kit.Obj("border_right").At(210, 0);
			Kit.Obj("bordel");

			// ---- Canvas: HUD, sounds, controls and panels (built at the root, then hung under the camera)
			var canvas = Kit.UI("Canvas");
			((RectTransform)canvas.transform).sizeDelta = new Vector2(1920, 1080);
			LvSounds("Canvas/gramec", "svih3", "potlesk1", "positivewin", "coin_well_done", "respawn", "hit01");
			LvSounds("Canvas/gramec", 60, true, false, "xmelodia2", "melodia3_1", "melodia3_2");
			LvTxt("Canvas/time_txt", "time: 0").At(-760, 480);
			LvTxt("Canvas/level_txt", "level").At(0, 480);
			LvTxt("Canvas/zivoty_txt", "<sprite=3>").At(760, 480);
			LvBurst("Canvas/zivoty_txt/particles_zivoty");
			LvBurst("Canvas/zivoty_txt/particles_zivoty_failed");
			Kit.UI("Canvas/hviezdicky").At(-760, 400);   // the stars picked up so far (well_done_prid and failed_prid hide it)
			for (int h = 1; h <= 3; h++) Kit.UI("Canvas/hviezdicky/hviezda0" + h, typeof(Image)).At((h - 2) * 60, 0).Off();   // hviezdicka_skript shows one per star
			MenuButton("Canvas/pause_btn").At(880, 400);   // options_menu_prid on the camera

			// on-screen controls: buttons (typ_ovladania 2) or two joysticks (1); _ovladanie switches the other set off
			Kit.UI("Canvas/ovladanie", typeof(_ovladanie));
			LvPad("Canvas/ovladanie/left_btn", -800, -380, 220, 220);
			LvPad("Canvas/ovladanie/right_btn", -550, -380, 220, 220);
			LvPad("Canvas/ovladanie/pose_btn", 550, -380, 220, 220);
			Kit.UI("Canvas/ovladanie/pose_btn/obr", typeof(Image)).transform.localRotation = Quaternion.Euler(0, 0, 180);   // arrow down: crouch
			LvPad("Canvas/ovladanie/jump_btn", 800, -380, 220, 220);
			foreach (var (n, x) in new[] { ("01", -480f), ("02", 480f) })
			{
				LvPad("Canvas/ovladanie/btn" + n, x, 0, 960, 1080).GetComponent<Image>().color = new Color(1, 1, 1, 0);   // a screen half
				Kit.AddUI<Image>("Canvas/ovladanie/btn" + n + "/kruh" + n).color = new Color(1, 1, 1, 0.4f);
				Kit.UI("Canvas/ovladanie/btn" + n + "/kruh" + n).At(x * 0.45f, -300);
				Kit.AddUI<Image>("Canvas/ovladanie/btn" + n + "/kruh" + n + "/stred" + n).color = new Color(1, 1, 1, 0.4f);
			}

			// well done: off screen left until well_done_prid slides it in; its Start hides it
			var wd = Kit.UI("Canvas/well_done", typeof(Image)).At(-1920, 0);
			wd.AddComponent<well_done_skript>().time_pre_score = 200;
			LvTxt("Canvas/well_done/napis_txt", "you did it!").At(0, 330);
			LvTxt("Canvas/well_done/score_txt", "score: 0").At(0, 60);
			LvTxt("Canvas/well_done/time_txt", "time bonus: 0").At(0, -40);
			for (int h = 1; h <= 3; h++) Kit.UI("Canvas/well_done/hviezdy/hviezda0" + h, typeof(Image)).At((h - 2) * 250, h == 2 ? 220 : 180);
			LvBurst("Canvas/well_done/particles_peniaze");
			MenuButton("Canvas/well_done/buttons/continue_btn").At(200, -300);   // continue_btn_click on the camera
			MenuButton("Canvas/well_done/buttons/restart_btn").At(-200, -300);   // restart_btn_click on the camera

			// failed: off screen right until failed_prid; _game switches it off after the opening fade
			Kit.UI("Canvas/failed", typeof(Image)).At(1920, 0);
			LvTxt("Canvas/failed/napis_txt", "FAILED").At(0, 300);
			MenuButton("Canvas/failed/buttons/restart_btn").At(0, -200);     // restart_btn_click on the camera
			MenuButton("Canvas/failed/buttons/menu_btn").At(-300, -200);     // continue_btn_click (back to _menu)
			MenuButton("Canvas/failed/buttons/watch_btn").At(300, -200);     // watch_btn_click

			// options (pause): off screen left; _game switches it off after the opening fade and on for options_menu_prid
			var mixer = new AudioMixer("master", "music_volume", "sound_fx_volume");
			var prefs = Kit.AddUI<player_prefs>("Canvas/options_menu");
			prefs.masterMixer = mixer;
			Kit.UI("Canvas/options_menu").At(-1600, 0);
			Kit.AddUI<Image>("Canvas/options_menu/options_pozadie").color = new Color(0, 0, 0, 0.5f);
			foreach (var (n, x) in new[] { ("music_btn", -150f), ("sound_fx_btn", 150f) })
			{
				var pb = MenuButton("Canvas/options_menu/" + n).At(x, 150).AddComponent<prepni_button>();   // prepni
				pb.myFirstImage = Sprite.Blank(n + "_on", new Vector2(1, 1));
				pb.mySecondImage = Sprite.Blank(n + "_off", new Vector2(1, 1));
				pb.masterMixer = mixer;
				pb.pp = prefs;
			}
			MenuButton("Canvas/options_menu/resume_btn").At(0, -50);      // options_menu_odid on the camera
			MenuButton("Canvas/options_menu/restart_btn").At(-300, -200); // restart_btn_click
			MenuButton("Canvas/options_menu/menu_btn").At(0, -200);       // continue_btn_click
			MenuButton("Canvas/options_menu/exit_btn").At(300, -200);     // exituj_game

			canvas.transform.SetParent(cam.transform, false);
			canvas.transform.localPosition = new Vector3(0, 0, 10);
			canvas.transform.localScale = Vector3.one * (2 * cam.GetComponent<Camera>().orthographicSize / 1080f);

			Common();
			Hero(0, 1.9f);

			// ---- ground: floors tagged poda (a pool at x 58..70 and a gap at 140..146), invisible wall at the start
			LvBlock("poda01", 24, -0.5f, 68, 1).Tag("poda");
			LvBlock("poda02", 105, -0.5f, 70, 1).Tag("poda");
			LvBlock("poda03", 178, -0.5f, 64, 1).Tag("poda");
			var stena0 = LvBlock("neviditelna_stena", -9.5f, 4, 1, 10);
			stena0.AddComponent<MeshRenderer>();
			stena0.AddComponent<vypni_skript>();   // keeps the collider, hides the mesh
			LvBlock("antipadacik", 143, -5, 6, 4).GetComponent<BoxCollider>().isTrigger = true;   // detektor_padu_skript: a rescue from the gap
			Kit.Obj("pozadie", typeof(pozadie_skript)).At(100, 2, 20);
			for (int i = 1; i <= 3; i++) { LvPic("pozadie/pozadie0" + i, 240, 30); if (i > 1) Kit.Obj("pozadie/pozadie0" + i).Off(); }
			var kvet = LvPic("kvet", 0.6f, 0.6f).At(14, 0.3f);
			kvet.AddComponent<sprite_nahoda>().obrazky = new[] { 1, 2, 3 }.Select(i => Sprite.Blank("kvet0" + i, new Vector2(1, 1))).ToArray();
			LvPic("kamen", 1, 0.6f).At(30, 0.3f).AddComponent<nastav_parent>().parent_string = "bordel";

			// the eye whose pupil turns away from the hero's head
			LvPic("oko", 1, 1).At(10, 5).AddComponent<zrenicka_skript>();
			LvPic("oko/zrenicka", 0.3f, 0.3f).At(0.2f, 0, -0.1f);

			// push zone: a mesh trigger pushing the torso right (posuvak makes it a convex trigger)
			var posuvak = Kit.Obj("posuvak", typeof(MeshCollider)).At(18, 1.5f);
			posuvak.transform.localScale = new Vector3(4, 3, 1);
			posuvak.AddComponent<posuvak_skript>().sila = 100;
			posuvak.AddComponent<nastavenie_trigger>().sila = 50;

			// cannon: fires a copy of delova_gula when a limb enters the trigger in front of it (facing left)
			var delo = LvBlock("delo", 26, 0.75f, 1.5f, 1.5f, trigger: true);
			delo.GetComponent<BoxCollider>().center = new Vector3(-4, 0.5f, 0);
			delo.GetComponent<BoxCollider>().size = new Vector3(5, 4, 2);
			delo.AddComponent<delo_skript>();
			LvPic("delo/stojan", 1.5f, 0.8f).At(0, -0.35f);
			LvPic("delo/stojan/hlaven", 1.6f, 0.5f).At(-0.4f, 0.6f).AddComponent<Animation>().clip = new AnimationClip { name = "hlaven_vystrel", length = 0.4f };
			LvBurst("delo/vybuch01").At(-1.3f, 0.25f).Off();
			var gula = LvRound("delo/delova_gula", -1.3f, 0.25f, 0.25f, 5);   // the template: delo hides it, copies fly left
			gula.AddComponent<nastav_rychlost>().rychlost = new Vector2(-12, 0);
			gula.AddComponent<dobrak_skript>().odpadavacia_rychlost = 3;

			// dart shooter: fires a copy of sip01 (flying left) when armed (set_ready_true) and a limb enters
			var flus = LvBlock("flusatko", 34, 1.5f, 0.8f, 0.8f, trigger: true);
			flus.GetComponent<BoxCollider>().center = new Vector3(-4, 0, 0);
			flus.GetComponent<BoxCollider>().size = new Vector3(6, 4, 2);
			var fs = flus.AddComponent<flusatko_skript>();
			fs.pauza = 1.5f;
			fs.pocet_vystrelov = 9999;
			flus.AddComponent<Animation>().clip = new AnimationClip { name = "flusatko_vystrel", length = 0.3f };
			LvBlock("flusatko/sip01", 0, 0, 0.6f, 0.1f, mass: 0.1f).At(-0.6f, 0).AddComponent<posuvanie_skript>().rychlost = -15;
			LvPic("flusatko/sip_anim", 0.6f, 0.1f).At(-0.4f, 0);

			// barrel: tipped over or hit by a tlakovka it heats up red and explodes after 2 s
			LvBlock("sud", 42, 0.75f, 1, 1.5f, mass: 2).AddComponent<barrel_skript>();
			LvBurst("sud/vybuch01").Off();
			LvBlock("tlakovka", 46, 1, 1, 2, trigger: true);

			// shards: crepiny throws copies of crepina out of its parent, a vase, and plays one of its sounds
			LvBlock("vaza", 52, 0.5f, 0.6f, 1, mass: 1);
			Kit.Obj("vaza/crepiny", typeof(crepiny_skript)).At(0, 0.2f);
			LvBlock("vaza/crepiny/crepina", 0, 0, 0.2f, 0.2f, mass: 0.1f);
			LvSounds("vaza/crepiny/gramec", "crash01", "crash02");

			// the pool: water (name starting "voda" for Buoyancy) and a crate floating in it
			LvBlock("voda", 64, -1.5f, 12, 3, trigger: true).AddComponent<voda_skript>();
			var bedna = LvBlock("voda/bedna", 0, 1.2f, 1, 1, mass: 2);
			bedna.AddComponent<Buoyancy>().UpwardForce = 11;
			bedna.AddComponent<neignoruj_koliziu_podla_mena>().zaciatky_mien = new[] { "voda", "poda" };   // touches only water and floors
			var stena = LvBlock("stena", 72, 3, 1, 4);
			stena.AddComponent<nastav_vypln>();
			LvPic("stena/vypln", 1, 1).At(0.3f, -1).GetComponent<SpriteRenderer>().drawMode = SpriteDrawMode.Tiled;   // a tile; nastav_vypln sizes it to the wall

			// elevator: the torso on its detector sends it up (faza 2) after 1 s, leaving sends it down
			var vytah = LvBlock("vytah", 78, 0.15f, 3, 0.3f, mass: 20, tag: "poda");
			vytah.GetComponent<Rigidbody>().useGravity = false;
			vytah.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
			vytah.AddComponent<ConfigurableJoint>();
			var vs = vytah.AddComponent<vytah_skript>();
			vs.poloha1 = 0;
			vs.poloha2 = 8;
			vytah.AddComponent<stay_awake>();
			LvBlock("vytah/detektor", 0, 0.5f, 2.6f, 0.6f, trigger: true).AddComponent<detektor_vytah_dotyk>().centrovanie_panka = true;
			LvSounds("vytah/gramec", "elevator_start", "elevator_stop");
			LvSounds("vytah/gramec", 3, true, false, "elevator_loop");
			LvBlock("zastavovac_vytahu_dole", 78, -0.6f, 3, 0.2f);
			LvBlock("zastavovac_vytahu_hore", 78, 8.5f, 3, 0.2f);
			var lano = LvPic("vytah_lano", 0.05f, 8).At(78, 4.5f).AddComponent<nastav_position>();
			lano.kopirovany_gameobject = vytah.transform;
			lano.x = true;
			lano.y = false;

			// a ledge to hang from (dotyk_konzola on the hands; the grips hinge to its Rigidbody)
			LvBlock("konzola", 84, 4.2f, 1.5f, 0.3f, trigger: true, tag: "konzola").AddComponent<Rigidbody>().isKinematic = true;

			// cart: the torso on its detector makes the wheels drive it the way the hero faces
			Kit.Obj("vozik").At(92, 0);
			LvBlock("vozik/vozik_telo", 0, 0.8f, 2.4f, 0.6f, mass: 5);
			LvBlock("vozik/vozik_telo/detektor", 0, 0.6f, 2, 0.6f, trigger: true).AddComponent<detektor_vozik_dotyk>();
			LvBlock("vozik/vozik_telo/paluba", 0, 0.35f, 2.4f, 0.1f, tag: "poda");   // the deck: a floor collider of the cart's body
			foreach (var (n, x) in new[] { ("vozik_koleso_lave", -0.9f), ("vozik_koleso_prave", 0.9f) })
			{
				var kolo = LvRound("vozik/" + n, x, 0.3f, 0.3f, 1);
				kolo.AddComponent<HingeJoint>().connectedBody = Kit.Obj("vozik/vozik_telo").GetComponent<Rigidbody>();
				kolo.AddComponent<dotyk_kolo>();
			}

			// pendulum: hinged at its top, kyvadlo flips its push at ±90°
			var kyv = LvBlock("kyvadlo", 100, 5, 0.6f, 4, mass: 10);
			kyv.GetComponent<Rigidbody>().drag = 5;
			kyv.AddComponent<HingeJoint>().anchor = new Vector3(0, 2, 0);
			kyv.AddComponent<ConstantForce>().relativeForce = new Vector3(5, 0, 0);
			kyv.AddComponent<kyvadlo_skript>();
			var skala = Kit.Obj("skala", typeof(MeshCollider), typeof(Rigidbody), typeof(non_convex_skript)).At(104, 0.5f);
			skala.GetComponent<Rigidbody>().mass = 30;

			// rotor: a blade turned a quarter at a time by its hinge motor
			var rotor = LvBlock("rotor", 108, 2.5f, 4, 0.4f, mass: 5);
			rotor.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
			var rhj = rotor.AddComponent<HingeJoint>();
			rhj.motor = new JointMotor { targetVelocity = 0, force = 1000 };
			var rs = rotor.AddComponent<rotor_skript>();
			rs.cas_start = 1;
			rs.cas_akcia1 = 1;
			rs.rychlost1 = 150;
			rs.rychlost2 = 0;

			// roller: spun by its ConstantForce torque, kills on a limb's touch; rychlost_valec sets its torque
			var valec = LvRound("valec", 116, 0.6f, 0.6f, 10);
			valec.AddComponent<ConstantForce>().torque = new Vector3(0, 0, -50);
			valec.AddComponent<kolizia_smrt>();
			valec.AddComponent<valec_skript>();
			LvSounds("valec/gramec", 2, true, true, "motor01");
			LvBlock("rychlost_valec", 122, 1, 1, 3, trigger: true).AddComponent<hodnota_skript>().hodnoty = new[] { -100f };
			LvBlock("rychlost_valec_stop", 127, 1, 1, 3, trigger: true).AddComponent<hodnota_skript>().hodnoty = new[] { 0f };   // speed 0: the roller stops and turns harmless
			var ram = LvPic("ram", 2, 1).At(116, 5);
			ram.transform.localScale = new Vector3(3, 1, 1);
			for (int i = 1; i <= 8; i++) LvPic("ram/kus" + i, 0.3f, 0.3f);
			ram.AddComponent<sliced_skript>().size = 0.3f;

			// timers: a paddle whose hinge motor reverses every 2 s; a piston whose force reverses every 1.5 s
			var lop = LvBlock("lopatka", 124, 3, 3, 0.3f, mass: 2);
			lop.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
			var lhj = lop.AddComponent<HingeJoint>();
			lhj.useMotor = true;
			lhj.motor = new JointMotor { targetVelocity = 60, force = 500 };
			lop.AddComponent<timer_radial_skript>().perioda = 2;
			var piest = LvBlock("piest", 130, 0.5f, 2, 1, mass: 5, tag: "piest");
			var prb = piest.GetComponent<Rigidbody>();
			prb.drag = 10;
			prb.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
			piest.AddComponent<ConstantForce>().force = new Vector3(0, 60, 0);
			piest.AddComponent<timer_linear_skript>().perioda = 1.5f;
			var sila = piest.AddComponent<sila_skript>();
			sila.sila_objektu = 2;
			sila.odpadni_po_dotyku = true;
			LvBlock("odrazko", 130, 4.5f, 2, 0.3f).AddComponent<odrazko_skript>();   // turns the piston's force back

			// crusher: a heavy block that stops for good on its zastavovac
			var drtic = LvBlock("drtic", 136, 4, 2, 1, mass: 20).AddComponent<drtic_skript>();
			drtic.min_cas_drtenia = 1;
			drtic.max_rychlost_drtenia = 0.5f;
			LvBlock("zastavovac", 136, 1.2f, 2, 0.2f);

			// past the gap: a marble to slip on, a barrier that breaks as the hero nears
			LvRound("gulicka", 148, 0.2f, 0.2f, 0.5f).AddComponent<gulicka_skript>();
			var zab = LvBlock("zabrana", 152, 1, 0.5f, 2).AddComponent<zabrana_skript>();
			zab.min_vzd = 5;
			zab.oneskorenie = 0.3f;

			// thrower: held until the hero comes within min_vzd, then released with a velocity (and elevator sounds)
			var vrh = LvBlock("vrhac", 160, 6, 1.5f, 1.5f, mass: 5).AddComponent<vrhac_skript>();
			vrh.vektor_rychlosti_vrhnutia = new Vector2(-5, 3);
			vrh.min_vzd = 6;
			vrh.pauza = 0.3f;
			vrh.zvuk_elevator = true;
			LvSounds("vrhac/gramec", "elevator_start");
			LvSounds("vrhac/gramec", 3, true, false, "elevator_loop");

			// chaser: a boulder that wakes when the hero passes and rolls after him
			var pren = LvRound("prenasledovac", 166, 1, 1, 20);
			pren.GetComponent<Rigidbody>().isKinematic = true;
			var ps = pren.AddComponent<prenasledovac_skript>();
			ps.rychlost = 50;
			ps.oneskorenie = 0.5f;

			// zoom zones: the camera follows zoom_bod while the torso is inside; the other tweens offset and size
			Kit.Obj("zoom01").At(172, 0);
			LvBlock("zoom01/zoom_trigger", 0, 3, 4, 6, trigger: true).AddComponent<zoomovac_skript>();
			Kit.Obj("zoom01/zoom_bod").At(6, 4);
			var zo = LvBlock("zoom_offset", 180, 3, 4, 6, trigger: true).AddComponent<zoomovac_offsetu_skript>();
			zo.new_zoom = 6;
			zo.new_offset = new Vector3(0, 0.3f, 0);

			// flood: rises once the hero is 10 above it, up to vrchna_poloha
			var zap = LvBlock("voda_zaplava", 190, -6, 14, 6, trigger: true, mass: 100);
			zap.GetComponent<Rigidbody>().useGravity = false;
			zap.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
			var zs = zap.AddComponent<zaplava_skript>();
			zs.vrchna_poloha = -1.5f;
			zs.rychlost = 1.2f;

			// the stars: triggers that a limb picks up (hviezdicka_skript)
			foreach (var (n, x) in new[] { ("01", 40f), ("02", 110f), ("03", 170f) })
				LvBlock("hviezdicka" + n, x, 2, 0.8f, 0.8f, trigger: true).AddComponent<hviezdicka_skript>();

			// the goal: a mesh trigger that the torso enters; a flag waving from a random point of its clip
			var ciel = Kit.Obj("ciel", typeof(MeshCollider)).At(200, 2);
			ciel.transform.localScale = new Vector3(2, 4, 1);
			ciel.AddComponent<ciel_skript>().oneskorenie = 0.5f;
			var vlajka = LvPic("vlajka", 1, 0.6f).At(200, 4.5f).AddComponent<Animation>();
			vlajka.clip = new AnimationClip { name = "vlajka", length = 1 };
			vlajka.wrapMode = WrapMode.Loop;
			vlajka.gameObject.AddComponent<animation_random_start>();
		}

		// ---- small shapes of this level ----

		// a box with a blank sprite and a box collider (depth 2); a Rigidbody when it has a mass
		static GameObject LvBlock(string path, float x, float y, float w, float h, bool trigger = false, float mass = 0, string tag = null)
		{
			var g = LvPic(path, w, h).At(x, y);
			var col = g.AddComponent<BoxCollider>();
			col.size = new Vector3(w, h, 2);
			col.isTrigger = trigger;
			if (mass > 0) g.AddComponent<Rigidbody>().mass = mass;
			if (tag != null) g.Tag(tag);
			return g;
		}

		// a round body (wheel, ball, roller): a capsule along z with a Rigidbody
		static GameObject LvRound(string path, float x, float y, float r, float mass)
		{
			var g = LvPic(path, 2 * r, 2 * r).At(x, y);
			var col = g.AddComponent<CapsuleCollider>();
			col.radius = r;
			col.height = 2 * r;
			col.direction = 2;
			g.AddComponent<Rigidbody>().mass = mass;
			return g;
		}

		static GameObject LvPic(string path, float w, float h)
		{
			var g = Kit.Obj(path);
			var sr = g.GetComponent<SpriteRenderer>() ?? g.AddComponent<SpriteRenderer>();
			sr.sprite = Sprite.Blank(g.name, new Vector2(w, h));
			return g;
		}

		// a touch button: an image and the 2D collider _ovladanie's raycast hits, matched by name
		static GameObject LvPad(string path, float x, float y, float w, float h)
		{
			var g = Kit.UI(path, typeof(Image), typeof(BoxCollider2D)).At(x, y);
			((RectTransform)g.transform).sizeDelta = new Vector2(w, h);
			g.GetComponent<BoxCollider2D>().size = new Vector2(w, h);
			return g;
		}

		static GameObject LvTxt(string path, string text) { var t = Kit.AddUI<TextMeshProUGUI>(path); t.text = text; return t.gameObject; }

		static GameObject LvBurst(string path)
		{
			var ps = Kit.Add<ParticleSystem>(path);
			var main = ps.main;
			main.loop = false;
			main.duration = 1;
			return ps.gameObject;
		}

		// PlaySound with one AudioSource child per sound, named as the scripts play them
		static void LvSounds(string gramec, params string[] names) { LvSounds(gramec, 1, false, false, names); }
		static void LvSounds(string gramec, float seconds, bool loop, bool playOnAwake, params string[] names)
		{
			Kit.Obj(gramec, typeof(PlaySound));
			foreach (var n in names)
			{
				var src = Kit.Add<AudioSource>(gramec + "/" + n);
				src.clip = AudioClip.Create(n, (int)(seconds * 44100), 1, 44100, false);
				src.loop = loop;
				src.playOnAwake = playOnAwake;
			}
		}
	}
}

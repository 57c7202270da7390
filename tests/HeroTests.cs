// The hero in level001: on-screen controls, walking, jumping, crouching, hanging, falling and injuries.
// The physics stand-in has no gravity, collisions or hinge solving: contacts come from `collide`/`trigger`,
// and where a body must fall, swing or be pushed the test sets that body's velocity or pose with `set`.
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Starts level001 with chosen settings and gives short names for the ragdoll, the controls,
	/// sound counts and the tear check. Each test drives the hero only through Do commands.
	/// </summary>
	public abstract class HeroPlay : Play
	{
		// screen points over the buttons (type 2)
		protected const string L = "160 160", R = "410 160", P = "1510 160", J = "1760 160";

		/// <summary>
		/// A value of 0 leaves a setting as saved. controls writes typ_ovladania (1 gives the
		/// joystick), and typ also sets levelka to 1. The prefs are saved before level001 starts,
		/// and the 1 s run lets the level settle.
		/// </summary>
		protected void Level(int controls = 0, int typ = 0)
		{
			PlayerPrefs.Reload();
			if (controls > 0) PlayerPrefs.SetInt("typ_ovladania", controls);
			if (typ > 0) { PlayerPrefs.SetInt("typ", typ); PlayerPrefs.SetInt("levelka", 1); }
			PlayerPrefs.Save();
			Start("level001");
			Do("run 1");
		}
		protected static move_controller_script Mc { get { return Find("ragdoll_panko").GetComponent<move_controller_script>(); } }
		protected static _ovladanie Ovl { get { return Find("ovladanie").GetComponent<_ovladanie>(); } }
		protected static Rigidbody Root { get { return Find("ragdoll_panko").GetComponent<Rigidbody>(); } }
		/// <summary>
		/// How many times the named sound under head/gramec has started.
		/// </summary>
		protected static int Plays(string sound) { return Find("head/gramec/" + sound).GetComponent<AudioSource>().playCount; }
		/// <summary>
		/// A torn-off part is moved under panko/udy, so its path shows whether it came off.
		/// </summary>
		protected static bool Torn(string limb) { return Host.PathOf(Find(limb)).StartsWith("panko/udy/"); }
		// a limb moved with the parts below it (as a push would move them), stretching only its own hinge
		protected void Shift(float dy, params string[] parts)
		{
			foreach (var p in parts) { var at = Find(p).transform.position; Do($"set {p} Transform position {at.x},{at.y + dy},0"); }
		}
		/// <summary>
		/// A crusher contact tears after more than 0.9 s and within 1.2 s, so 1.2 s is run.
		/// </summary>
		protected void Crush(string limb) { Do("collide " + limb + " drtic enter", "run 1.2"); }
		/// <summary>
		/// Hanging needs the hand inside the console's trigger and chytenie_sa set; the 0.1 s run
		/// lets the hands be fixed.
		/// </summary>
		protected void Grab() { Do("trigger front_hand konzola enter", "set panko/animacia_panko pankoControllerScript chytenie_sa true", "run 0.1"); }
		// the whole body falling (torso and head, the parts the fall detector and the neck measure)
		protected void Fall(float vy) { Do($"set torso Rigidbody velocity 0,{vy},0", $"set head Rigidbody velocity 0,{vy},0"); }
	}

	/// <summary>
	/// The on-screen controls: buttons, joystick, and how they react to failure and to the goal.
	/// </summary>
	public class HeroControls : HeroPlay
	{
		[Fact]
		public void Buttons_SetOneDirection_JumpAndPose_EndingReleases()
		{
			Level();
			Assert.True(On("left_btn") && On("right_btn") && On("jump_btn") && On("pose_btn"));
			Assert.False(On("btn01") || On("btn02"));
			// Touches are taken by screen point. R starts walking right; a later L on another
			// finger takes over, so only one direction is held at a time.
			Do($"touch {R} Began", "run 0.5");
			Assert.True(Ovl.right_down);
			Assert.True(Root.velocity.x > 0);
			Do($"touch {L} Began 1");
			Assert.True(Ovl.left_down && !Ovl.right_down);
			Do($"touch {L} Ended 1");
			Assert.False(Ovl.left_down);
			Do($"touch {J} Began 2");
			Assert.True(Ovl.btn02_down);   // no floor under the feet: no jump takes it
			Do($"touch {J} Ended 2");
			Assert.False(Ovl.btn02_down);
			// The pose button sets cupenie to 1.
			Do($"touch {P} Began 3");
			Assert.Equal(1, move_controller_script.cupenie);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void Joystick_KnobFollowsFingerWithinRadius_WalksAndReturns()
		{
			Level(controls: 1);
			Assert.True(On("btn01") && On("btn02"));
			Assert.False(On("left_btn") || On("jump_btn"));
			// The joystick base moves to where the finger lands. A finger 300 px away holds the
			// knob 1.5 units from the base, the stick's radius.
			Do("touch 300 300 Began");
			var kruh = Find("btn01/kruh01").transform;
			var stred = Find("btn01/kruh01/stred01").transform;
			Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(300, 300, 0)).x, kruh.position.x, 3);
			Do("touch 600 300 Moved");
			Assert.Equal(1.5f, ((Vector2)(stred.position - kruh.position)).magnitude, 3);
			// A full stick gives the walking cap of 3.5.
			Do("run 0.5");
			Assert.Equal(3.5f, Root.velocity.x, 2);
			// Once the finger is released, within 0.4 s the knob returns to the base's centre and
			// the base to its home at (-216, -300).
			Do("touch 600 300 Ended", "run 0.4");
			Assert.Equal(Vector2.zero, ((RectTransform)stred).anchoredPosition);
			Assert.Equal(new Vector2(-216, -300), ((RectTransform)kruh).anchoredPosition);
			Assert.Empty(Engine.errors);
		}

		[Theory]
		[InlineData(200, 0, 1, 0)]
		[InlineData(20, 0, 0, 0)]     // dead zone
		[InlineData(-60, 0, -1, 0)]
		[InlineData(0, -200, 0, -1)]  // y is not snapped (here clamped by the radius): the stick down crouches
		public void Joystick_SnapsXWithDeadZone(int dx, int dy, float x, float y)
		{
			Level(controls: 1);
			// x is snapped to -1, 0 or 1: 20 px is inside the dead zone, and 60 px is already
			// outside it. y is scaled, and at -0.5 or lower it crouches.
			Do("touch 300 500 Began", $"touch {300 + dx} {500 + dy} Moved");
			Vector2 v = Ovl.joystick01_vec();
			Assert.Equal(x, v.x);
			Assert.Equal(y, v.y, 1);
			Do("run 0.1");
			Assert.Equal(y < -0.5f ? 1 : 0, move_controller_script.cupenie);
		}

		[Theory]
		[InlineData(1)]
		[InlineData(2)]
		public void Controls_FadeAtFailure_HideAtWellDone(int type)
		{
			// A crushed head fails the level. The buttons hide at once, and the joystick fades to
			// 0.4, then to 0 after 3.2 s more. In the second run, reaching the goal ciel hides the
			// whole control set.
			Level(controls: type);
			Do("run 1");
			Crush("head");
			Assert.True(_game.failed_vybehlo);
			Assert.False(On("left_btn") || On("right_btn") || On("jump_btn") || On("pose_btn"));
			Assert.Equal(0.4f, Find("btn01/kruh01").GetComponent<UnityEngine.UI.Image>().color.a, 3);
			Do("run 3.2");
			Assert.Equal(0f, Find("btn01/kruh01").GetComponent<UnityEngine.UI.Image>().color.a, 3);

			Level(controls: type);
			Do("trigger ciel torso enter", "run 1");
			Assert.False(On("ovladanie"));
			Assert.Empty(Engine.errors);
		}
	}

	public class HeroMoving : HeroPlay
	{
		[Fact]
		public void Walk_CapFlipLookAheadFootstepsAndBones()
		{
			Level();
			// Holding right for 1 s reaches the walking cap of 3.5 units a second.
			Do($"touch {R} Began", "run 1");
			Assert.Equal(3.5f, Root.velocity.x, 3);
			Assert.True(move_controller_script.facing_right);
			// Turning left flips the root 180° about y. After 2.1 s more, the camera's look-ahead
			// offset has settled at -0.4.
			Do($"touch {R} Ended", $"touch {L} Began", "run 0.1");
			Assert.False(move_controller_script.facing_right);
			Assert.Equal(180f, Root.transform.eulerAngles.y, 1);
			Do("run 2.1");
			Assert.Equal(-0.4f, Camera.main.GetComponent<Awesome2DCamera>().facing_offset2, 3);

			// With the walk state set, three step events alternate the two footstep sounds,
			// starting with footstep02: 02, 01, 02.
			Do("set panko/animacia_panko Animator currentStateName panko01_walk");
			for (int i = 0; i < 3; i++) Do("send panko/ragdoll_panko zahraj_zvuk_kroku");
			Assert.Equal((2, 1), (Plays("footstep02"), Plays("footstep01")));

			// Turning a bone sets the matching hinge's spring target to the same 30°.
			Do("set front_arm_upper_kost Transform localEulerAngles 0,0,30", "run 0.1");
			Assert.Equal(30f, Find("front_arm_upper").GetComponent<HingeJoint>().spring.targetPosition, 2);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void Walk_CrawlingIsSlower()
		{
			Level();
			// Crawling right for 1 s stays between 2.4 and 3, below walking's 3.5.
			Do("key DownArrow", "run 2", $"touch {R} Began", "run 1");
			Assert.InRange(Root.velocity.x, 2.4f, 3f);
		}

		[Fact]
		public void Jump_FemaleVoice_LandingThudOnce_ButtonLetGoBetweenJumps()
		{
			// typ 4 gives the female set: the typ4 torso and fjump sounds instead of mjump.
			Level(typ: 4);
			Assert.Equal("torso_typ4", Find("torso").GetComponent<SpriteRenderer>().sprite.name);
			Do("collide front_foot_r poda01 enter", $"touch {J} Began");
			Assert.Equal((1, 0), (Plays("fjump01"), Plays("mjump01")));
			// Off the floor the body rises. Landing plays the thud once, and it is not repeated
			// while the foot stays down.
			Do("collide front_foot_r poda01 exit", "run 1.1");
			Assert.True(Root.velocity.y > 0);
			Assert.Equal(0, Plays("telo_hit01"));
			Do("collide front_foot_r poda01 enter", "run 0.1");
			Assert.Equal(1, Plays("telo_hit01"));
			Do("run 1");
			Assert.Equal(1, Plays("telo_hit01"));
			Assert.Equal(1, Plays("fjump01"));   // held down: no second jump
			// Only a new press after a release jumps again.
			Do($"touch {J} Ended", $"touch {J} Began");
			Assert.Equal(2, Plays("fjump01"));
			Assert.Empty(Engine.errors);
		}

		[Theory]
		[InlineData(0.3f, 2f, true)]
		[InlineData(0.7f, 2f, false)]   // off the floor too long
		[InlineData(0.1f, 1.2f, false)] // too soon after the last jump
		public void Jump_NeedsRecentFloorAndPause(float offFloor, float sinceJump, bool jumps)
		{
			Level();
			Do("collide front_foot_r poda01 enter", "key UpArrow");
			Assert.Equal(1, Plays("mjump01"));
			// After the first jump the foot stays down for sinceJump - offFloor seconds, then is
			// off for offFloor before the next press. With 0.3 s off and 2 s since the jump it
			// jumps; with 0.7 s off or only 1.2 s since, it does not.
			Do($"run {sinceJump - offFloor}", "collide front_foot_r poda01 exit", $"run {offFloor}", "key UpArrow");
			Assert.Equal(jumps ? 2 : 1, Plays("mjump01"));
		}

		[Fact]
		public void Jump_FloorPartOfABodyCountedOnLeavingToo()
		{
			Level();
			// paluba is nested inside the vozik body. Its exit clears the foot's contact as a
			// plain floor would, and 0.6 s off the floor already gives no jump.
			Do("collide front_foot_r vozik/vozik_telo/paluba enter", "collide front_foot_r vozik/vozik_telo/paluba exit", "run 0.6", "key UpArrow");
			Assert.False(Find("front_foot_r").GetComponent<dotyk_koncatina>().dotyk);
			Assert.Equal(0, Plays("mjump01"));
		}

		[Fact]
		public void Crouch_CrawlArrowLegsGiveWay_UpStands()
		{
			Level();
			// Down crouches: cupacik shows and the pose icon points at 0°. After 3 s more the
			// lower legs' colliders become triggers. Up brings back standing within 2 s, with the
			// icon at 180°.
			Do("key DownArrow", "run 0.3");
			Assert.Equal(1, move_controller_script.cupenie);
			Assert.True(On("cupacik"));
			Assert.Equal(0f, Find("pose_btn/obr").transform.localEulerAngles.z, 1);
			Assert.False(Find("front_leg_lower").GetComponent<Collider>().isTrigger);
			Do("run 3");
			Assert.True(Find("front_leg_lower").GetComponent<Collider>().isTrigger);
			Do("key UpArrow", "run 2");
			Assert.Equal(0, move_controller_script.cupenie);
			Assert.False(move_controller_script.vstavanie || Find("front_leg_lower").GetComponent<Collider>().isTrigger);
			Assert.Equal(180f, Find("pose_btn/obr").transform.localEulerAngles.z, 1);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void Crouch_TippedCrawlGivesWayOnlyAfter3s()
		{
			Level();
			// Crawling starts at the key, and 2 s later the body is tipped to 200°. At 2.5 s of
			// crawling it is not yet counted as fallen; at 3.1 s it is, and the log says so.
			Do("key DownArrow", "run 2", "set panko/ragdoll_panko Transform eulerAngles 0,0,200", "run 0.5");
			Assert.False(move_controller_script.spadnuty);
			Do("run 0.6");
			Assert.True(move_controller_script.spadnuty);
			Assert.Contains("spadnutie pri cupeni", output.ToString());
		}
	}

	public class HeroHanging : HeroPlay
	{
		[Fact]
		public void Hang_GrabLetGoAndClimb()
		{
			Level();
			// Grab fixes both hands to konzola with hinge joints, and konzola keeps its place
			// while the body hangs.
			Grab();
			Assert.True(move_controller_script.vysenie);
			Assert.True(On("front_hand_joint") && On("back_hand_joint"));
			Assert.Same(Find("konzola").GetComponent<Rigidbody>(), Find("front_hand_joint").GetComponents<HingeJoint>()[0].connectedBody);
			Do("run 0.3");
			Assert.True((Find("konzola").transform.position - new Vector3(84, 4.2f, 0)).magnitude < 1e-3f);
			// Down lets go and turns the hand joints off.
			Do("key DownArrow");
			Assert.False(move_controller_script.vysenie || On("front_hand_joint"));

			Level();
			Grab();
			// the body swung sideways: tilted and its head far from the grip
			Do("set panko/ragdoll_panko Transform eulerAngles 0,0,280", "set head Transform position 2.5,1.5,0", "run 0.3");
			Assert.True(move_controller_script.vysenie);   // not yet 0.5 s
			// After 0.6 s in that pose, more than 0.5 s, the hero climbs up, vysplhaj_sa is logged
			// and the hands let go.
			Do("run 0.3");
			Assert.False(move_controller_script.vysenie || On("front_hand_joint"));
			Assert.Contains("vysplhaj_sa", output.ToString());
			Assert.Empty(Engine.errors);
		}

		[Theory]
		[InlineData(null, true, true)]
		[InlineData(null, false, false)]              // no console in reach
		[InlineData("back_arm_lower", true, false)]   // a hand lost
		public void Hang_NeedsBothHandsAndConsole(string lost, bool console, bool hangs)
		{
			Level();
			// A lost back_arm_lower leaves one hand, too few to hang.
			if (lost != null) Crush(lost);
			if (console) Do("trigger front_hand konzola enter");
			Do("set panko/animacia_panko pankoControllerScript chytenie_sa true", "run 0.1");
			Assert.Equal(hangs, move_controller_script.vysenie);
		}

		[Fact]
		public void Hang_JumpButtonLetsGo()
		{
			Level();
			Grab();
			// The jump button releases the grip.
			Do($"touch {J} Began");
			Assert.False(move_controller_script.vysenie || On("back_hand_joint"));
		}
	}

	public class HeroFalling : HeroPlay
	{
		[Fact]
		public void Fall_PhasesKnockDownAndGetUpWhenStill()
		{
			Level();
			// The fall detector leaving the floor starts a fall. At -5, phase 1 is logged within 1
			// s, and by 2.2 s phase 2 has knocked the hero down.
			Do("trigger detektor_padu poda01 enter", "run 0.2", "trigger detektor_padu poda01 exit");
			Fall(-5);
			Do("run 1");
			Assert.Contains("faza_fall = 1", output.ToString());
			Assert.False(move_controller_script.spadnuty);
			Do("run 1.2");
			Assert.Contains("faza_fall = 2", output.ToString());
			Assert.True(move_controller_script.padanie && move_controller_script.spadnuty);
			// A small upward speed, then rest: after 5.5 s lying still the hero gets up alive, and
			// goto_idle is logged.
			Fall(0.5f);
			Do("run 0.1");
			Fall(0);
			Do("run 5.5");
			Assert.Contains("goto_idle", output.ToString());
			Assert.False(move_controller_script.spadnuty || Mc.mrtvy);
			Assert.Empty(Engine.errors);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void Fall_FastFallKillsOnLanding_UnlessRescued(bool rescue)
		{
			Level();
			Do("trigger detektor_padu poda01 enter", "run 0.2", "trigger detektor_padu poda01 exit");
			// At -12, smrt_padom is set within 1.2 s, and after the upward 0.5 the hero dies and
			// the level fails. antipadacik entered during the fall prevents both.
			Fall(-12);
			Do("run 0.4");
			if (rescue) Do("trigger detektor_padu antipadacik enter");
			Do("run 0.8");
			Assert.Equal(!rescue, move_controller_script.smrt_padom);
			Fall(0.5f);
			Do("run 0.5");
			Assert.Equal(!rescue, Mc.mrtvy);
			Assert.Equal(!rescue, _game.failed_vybehlo);
		}
	}

	public class HeroInjuries : HeroPlay
	{
		[Fact]
		public void Injury_StretchOnPistonTears_CrusherAfterMinTime_PartsAndGutsToUdy()
		{
			Level();
			// After a piston contact, moving the lower arm and hand 0.05 down stretches only the
			// lower arm's own hinge. Both parts come off, blood shows on both sides of the cut,
			// the hand's hinge drive stops, and blood and spray sounds play.
			Do("run 1", "collide torso piest enter");
			Shift(-0.05f, "front_arm_lower", "front_hand");
			Do("run 0.1");
			Assert.True(Torn("front_arm_lower") && Torn("front_hand"));
			Assert.True(On("front_arm_lower/krv_arm") && On("front_arm_upper/krv_arm"));
			Assert.False(Find("front_hand").GetComponent<HingeJointTarget>().enabled || Find("front_hand").GetComponent<HingeJoint>().useSpring);
			Assert.True(Enumerable.Range(1, 5).Sum(i => Plays("blood0" + i)) > 0 && Plays("striekanie01") > 0);

			// The guts are collected before the tear, since torn parts change parents.
			var guts = Find("front_arm_upper/guts").GetComponentsInChildren<crevo_skript>(true).ToDictionary(c => c.name, c => c.transform);
			// The crusher tears the upper arm only after more than 0.9 s of contact. 3.5 s later
			// crevo01 and crevo03 lie in udy, while crevo02 stays in guts_v_pankovi.
			Do("collide front_arm_upper drtic enter", "run 0.9");
			Assert.False(Torn("front_arm_upper"));
			Do("run 0.3");
			Assert.True(Torn("front_arm_upper"));
			Assert.True(On("front_arm_upper/krv_torso") && On("torso/krv02"));
			Do("run 3.5");
			Assert.Equal(("udy", "udy", "guts_v_pankovi"), (guts["crevo01"].parent.name, guts["crevo03"].parent.name, guts["crevo02"].parent.name));
			Assert.Empty(Engine.errors);
		}

		[Theory]
		[InlineData("poda01", -0.05f, true)]  // on the floor: the normal limit (10 %)
		[InlineData("piest", -0.03f, true)]   // on the piston (strength 2): half the limit
		[InlineData(null, -0.03f, false)]
		public void Injury_LimitScaledByPistonTouched(string touching, float dy, bool torn)
		{
			Level();
			Do("run 1", "collide torso piest enter");
			if (touching != null) Do($"collide front_arm_lower {touching} enter");
			Shift(dy, "front_arm_lower", "front_hand");
			Do("run 0.1");
			Assert.Equal(torn, Torn("front_arm_lower"));
		}

		[Fact]
		public void Injury_NoneInTheFirstTwoSecondsOfTheLevel()
		{
			Level();
			// Loading the level again restarts its clock. At 0.4 + 1.2 = 1.6 s the crusher has not
			// torn the arm; at 2.1 s it has.
			Do("run 3", "load level001", "run 0.4");
			Crush("front_arm_lower");
			Assert.False(Torn("front_arm_lower"));
			Do("run 0.5");
			Assert.True(Torn("front_arm_lower"));
		}

		[Theory]
		[InlineData("back_arm_lower", "back_arm", "back_hand", 0.1f, true)]
		[InlineData("front_arm_lower", "back_arm", "back_hand", 0.1f, false)]
		[InlineData("back_leg_lower", "back_leg", "back_foot_r", -0.2f, true)]
		[InlineData("front_leg_lower", "back_leg", "back_foot_r", -0.2f, false)]
		public void Injury_UpperLimbWaitsForItsOwnLowerLimb(string lost, string limb, string end, float dy, bool torn)
		{
			Level();
			// The back upper arm or leg tears only when its own lower part is gone; losing the
			// front lower part does not let it tear.
			Crush(lost);
			Do("collide torso piest enter");
			Shift(dy, limb + "_upper", limb + "_lower", end);
			Do("run 0.1");
			Assert.Equal(torn, Torn(limb + "_upper"));
		}

		[Theory]
		[InlineData("front_arm_lower back_arm_lower", "chodenie", 0, false)]
		[InlineData("front_foot_r", "cupenie", 1, false)]
		[InlineData("back_leg_lower", "vlacenie", 1, false)]
		[InlineData("front_arm_lower back_arm_lower back_foot_r", "cupenie", 0, true)]
		[InlineData("head", "nic", 0, true)]
		public void Injury_LostPartsChangeGaitOrKill(string parts, string gait, int cupenie, bool dead)
		{
			Level();
			Do("run 1");
			// Two lost arms still walk, a lost foot crouches and a lost leg drags. Arms and a foot
			// together, or the head, kill the hero, and 0.5 s later the failed screen shows.
			foreach (var p in parts.Split(' ')) Do("collide " + p + " drtic enter");
			Do("run 1.2");
			Assert.Equal((gait, dead), (Mc.faza_ochrnutia, Mc.mrtvy));
			if (!dead) Assert.Equal(cupenie, move_controller_script.cupenie);
			Do("run 0.5");
			Assert.Equal(dead, _game.failed_vybehlo);
			Assert.Equal(dead, On("Canvas/failed"));
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void Injury_LimbSqueezedInsideAFloorBodyIsTornOff(bool inside)
		{
			Level();
			// The 2.1 s run passes the level's first two seconds without injuries. With the foot
			// placed inside vytah, 1.6 s of contact tears it off; touching from outside does not.
			Do("run 2.1");
			if (inside) Do("set front_foot_r Transform position 78,0.15,0");
			Do("collide front_foot_r vytah enter", "run 1.6");
			Assert.Equal(inside, Torn("front_foot_r"));
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void Injury_HitSoundOnlyWhileFallen(bool fallen)
		{
			Level();
			Fall(-1);   // still tumbling: not getting up yet
			// With fallen, the torso touches the piston. A lower arm then hitting the floor at 3
			// down plays one hit sound, and none while the hero is still tumbling.
			if (fallen) Do("collide torso piest enter", "run 0.1");
			Do("set front_arm_lower Rigidbody velocity 0,-3,0", "collide front_arm_lower poda01 enter");
			Assert.Equal(fallen ? 1 : 0, Enumerable.Range(1, 3).Sum(i => Plays("telo_hit0" + i)));
		}
	}
}

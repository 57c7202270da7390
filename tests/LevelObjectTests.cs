// The level objects and traps, played through the example's level001 and loop, and the rules they rest on.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Base for the level-object test classes. Each helper wraps the inherited Find, Get or Do, so
	/// tests can read the running scene in one call.
	/// </summary>
	public abstract class LevelObjectPlay : Play
	{
		/// <summary>
		/// Path prefix for the hero's ragdoll limbs. Tests append a limb name such as torso or
		/// front_foot_r, and trigger commands then add " enter" or " exit".
		/// </summary>
		protected const string Hero = "panko/ragdoll_panko/";
		protected static Rigidbody Rb(string path) { return Get<Rigidbody>(path); }
		/// <summary>
		/// eulerAngles.z is reported in the 0 to 360 range, so a quarter turn past 270 reads as 0,
		/// not 360.
		/// </summary>
		protected static float Z(string path) { return Find(path).transform.eulerAngles.z; }
		/// <summary>
		/// Matches every descendant of bordel by exact name at any depth, including inactive ones,
		/// since GetComponentsInChildren skips inactive objects by default. Spawned copies carry
		/// the "(Clone)" suffix, and an empty array means none of that name exists.
		/// </summary>
		protected static GameObject[] InBordel(string name) { return Find("bordel").GetComponentsInChildren<Transform>().Where(t => t.name == name).Select(t => t.gameObject).ToArray(); }
		/// <summary>
		/// Tests built on this begin one second into level001 rather than at its first frame.
		/// </summary>
		protected void Level() { Start("level001"); Do("run 1"); }
		/// <summary>
		/// Sends the position as "x,y" by string concatenation, e.g. HeroAt(78.5f, 2.5f) sends "...
		/// position 78.5,2.5"; z is left out.
		/// </summary>
		protected void HeroAt(float x, float y) { Do("set panko/ragdoll_panko Transform position " + x + "," + y); }
		/// <summary>
		/// Fails if the engine logged any error during the run, so tests call it last.
		/// </summary>
		protected void Clean() { Assert.Empty(Engine.errors); }
	}

	public class LevelObjectWaterTests : LevelObjectPlay
	{
		[Fact]
		public void Water_AddsBuoyancyOnceToALimb_ReenablesHeroColliders_DragsAndLifts()
		{
			Level();
			// Both colliders are switched off first so the test can see the water turn them back
			// on. The same foot enters twice to prove that a second enter adds no second Buoyancy.
			Do("set panko/ragdoll_panko CapsuleCollider enabled false", "set " + Hero + "back_foot_r CapsuleCollider enabled false",
				"trigger voda " + Hero + "front_foot_r enter", "trigger voda " + Hero + "front_foot_r enter", "run 0.5");
			Assert.Single(Find(Hero + "front_foot_r").GetComponents<Buoyancy>());
			Assert.True(Get<CapsuleCollider>("panko/ragdoll_panko").enabled);
			Assert.True(Get<CapsuleCollider>(Hero + "back_foot_r").enabled);
			// The limb has drag 5 while in water and returns to 0.05 on exit. After half a second
			// the buoyancy must lift the foot faster than 1 upward.
			Assert.Equal(5, Rb(Hero + "front_foot_r").drag);
			Assert.True(Rb(Hero + "front_foot_r").velocity.y > 1);
			Do("trigger voda " + Hero + "front_foot_r exit");
			Assert.Equal(0.05f, Rb(Hero + "front_foot_r").drag);
			Clean();
		}

		[Fact]
		public void Flood_RisesOnceHeroIs10Away_StopsAtTop_HeadUnderKills_LimbsFloatAfter()
		{
			Level();
			// While the hero stays where the level starts, the flood holds at its rest height of
			// -6.
			Do("run 2");
			Assert.Equal(-6, Find("voda_zaplava").transform.position.y);
			// Moving the hero to (0,5) starts the rise. One second later it has climbed about 1.2,
			// to -4.8, compared to one decimal.
			HeroAt(0, 5);
			Do("run 1");
			Assert.Equal(-4.8f, Find("voda_zaplava").transform.position.y, 1);
			Do("run 5");
			// After five more seconds it has stopped at -1.5 and turned kinematic, so it no longer
			// moves.
			Assert.True(Rb("voda_zaplava").isKinematic);
			Assert.Equal(-1.5f, Find("voda_zaplava").transform.position.y, 1);
			// The head entering kills: failed_prid() is printed, and the flood's collider is
			// switched off straight away.
			Do("trigger voda_zaplava " + Hero + "head enter", "run 0.1");
			Assert.Contains("failed_prid()", Out);
			Assert.False(Get<BoxCollider>("voda_zaplava").enabled);
			// The collider is back on 0.3 s later. A torso entering then gets an upward
			// ConstantForce of 3 and drag 7, so it rises.
			Do("run 0.3", "trigger voda_zaplava " + Hero + "torso enter", "run 1");
			Assert.True(Get<BoxCollider>("voda_zaplava").enabled);
			Assert.Equal(new Vector3(0, 3, 0), Get<ConstantForce>(Hero + "torso").force);
			Assert.Equal(7, Rb(Hero + "torso").drag);
			Assert.True(Rb(Hero + "torso").velocity.y > 0);
		}
	}

	public class LevelObjectTrapTests : LevelObjectPlay
	{
		/// <summary>
		/// Completes "trigger &lt;object&gt; " as the hero's torso entering, which counts as a limb
		/// for every trap here.
		/// </summary>
		const string Limb = Hero + "torso enter";

		[Fact]
		public void Cannon_LimbFiresBallIntoBordel_Flashes_RearmsAfter3s()
		{
			Level();
			// A crate entering the cannon fires nothing; only hero limbs set it off.
			Do("trigger delo voda/bedna enter");
			Assert.Empty(InBordel("delova_gula(Clone)"));
			// A limb starts the barrel animation at once, but the ball appears only within the
			// following half second.
			Do("trigger delo " + Limb);
			Assert.True(Get<Animation>("delo/stojan/hlaven").isPlaying);
			Do("run 0.5");
			var ball = InBordel("delova_gula(Clone)").Single();
			Assert.Equal(-12, ball.GetComponent<Rigidbody>().velocity.x);
			Assert.True(On("delo/vybuch01"));
			// A second trigger while reloading fires nothing. By 2.1 s after the shot the flash
			// vybuch01 is off and the ball is tagged poda.
			Do("trigger delo " + Limb, "run 1.6");
			Assert.Single(InBordel("delova_gula(Clone)"));
			Assert.False(On("delo/vybuch01"));
			Assert.Equal("poda", ball.tag);
			// At about 3.1 s after the first shot the cannon is armed again, so this trigger
			// spawns a second ball.
			Do("run 1", "trigger delo " + Limb);
			Assert.Equal(2, InBordel("delova_gula(Clone)").Length);
			Clean();
		}

		[Fact]
		public void DartShooter_FiresWhenArmedAfterPause_UntilShotsRunOut()
		{
			Start("level001");
			// This test skips Level, so set_ready_true arrives at 1 s and the trigger straight
			// after falls inside the pause.
			Do("run 1", "send flusatko set_ready_true", "trigger flusatko " + Limb);
			Assert.Empty(InBordel("sip01(Clone)"));   // the pause (1.5 s) has not passed
			Do("run 1", "trigger flusatko " + Limb, "run 0.1");
			Assert.Equal(-15, InBordel("sip01(Clone)").Single().GetComponent<Rigidbody>().velocity.x);
			// Firing disarms the shooter, so without a new set_ready_true the trigger 2 s later
			// spawns nothing.
			Do("run 2", "trigger flusatko " + Limb);   // not armed again
			Assert.Single(InBordel("sip01(Clone)"));
			// Setting pocet_vystrelov to 1 and re-arming fires one more dart. Arming again 2 s
			// later fires nothing, so no shots are left.
			Do("set flusatko flusatko_skript pocet_vystrelov 1", "send flusatko set_ready_true", "trigger flusatko " + Limb);
			Assert.Equal(2, InBordel("sip01(Clone)").Length);
			Assert.False(On("flusatko/sip_anim"));
			Do("run 2", "send flusatko set_ready_true", "trigger flusatko " + Limb);
			Assert.Equal(2, InBordel("sip01(Clone)").Length);
		}

		/// <summary>
		/// Tilting to 85 or -85 degrees, or tlakovka entering, sets the barrel off; 70 degrees does
		/// not. After one second a lit barrel's green channel is near 0.5, and the other stays at
		/// 1.
		/// </summary>
		[Theory]
		[InlineData("set sud Transform eulerAngles 0,0,85", true)]
		[InlineData("set sud Transform eulerAngles 0,0,-85", true)]
		[InlineData("trigger sud tlakovka enter", true)]
		[InlineData("set sud Transform eulerAngles 0,0,70", false)]
		public void Barrel_TippedOrTlakovka_HeatsRed_ExplodesAfter2s(string cmd, bool explodes)
		{
			Level();
			Do(cmd, "run 1");
			Assert.Equal(explodes ? 0.5f : 1, Get<SpriteRenderer>("sud").color.g, 1);
			// At 2.1 s the lit barrel is destroyed and an explosion is active under bordel. An
			// unlit one is still there, with no explosion.
			Do("run 1.1");
			Assert.Equal(explodes, Find("sud") == null);
			Assert.Equal(explodes, On("bordel/vybuch01"));
			Clean();
		}

		[Fact]
		public void Shards_FlungAroundTheCircle_FadeAndAreDestroyed()
		{
			Start("level001");
			// One physics step after start, four shards have been spawned under bordel.
			Do("run 0.02");
			var shards = InBordel("crepina(Clone)");
			Assert.Equal(4, shards.Length);
			// Turns each velocity into a whole-degree direction with atan2(y,x), then sorts them.
			// For example, (0,-v) gives -90 and (-v,0) gives 180, so the four shards fly along the
			// four axes.
			var angles = shards.Select(s => s.GetComponent<Rigidbody>().velocity).Select(v => Mathf.Round(Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg)).OrderBy(a => a);
			Assert.Equal(new float[] { -90, 0, 90, 180 }, angles);
			// The template shard inside the vase is gone, and one of the two crash sounds is
			// playing.
			Assert.Null(Find("vaza/crepiny/crepina"));
			Assert.True(Get<AudioSource>("crepiny/gramec/crash01").isPlaying || Get<AudioSource>("crepiny/gramec/crash02").isPlaying);
			// By 7.12 s every shard has faded and been destroyed.
			Do("run 7.1");
			Assert.Empty(InBordel("crepina(Clone)"));
			Clean();
		}

		[Fact]
		public void Marble_FirstFootIsPushed_HeroFalls_LaterContactsIgnored()
		{
			Level();
			// A torso contact does not use up the marble: its script stays enabled.
			Do("collide gulicka " + Hero + "torso enter");
			Assert.True(Get<gulicka_skript>("gulicka").enabled);
			// The first foot contact pushes that foot to x speed 30. The back foot touching 0.1 s
			// later is left at 0, and the script has printed "spadol som" and disabled itself.
			Do("collide gulicka " + Hero + "front_foot_r enter", "run 0.1", "collide gulicka " + Hero + "back_foot_r enter", "run 0.02");
			Assert.Equal(30, Rb(Hero + "front_foot_r").velocity.x, 1);
			Assert.Equal(0, Rb(Hero + "back_foot_r").velocity.x);
			Assert.Contains("spadol som", Out);
			Assert.False(Get<gulicka_skript>("gulicka").enabled);
		}

		[Fact]
		public void Barrier_DestroyedAfterItsDelay_OnceHeroIsNear()
		{
			Level();
			// At x 146 the hero is too far: the barrier survives a full second.
			HeroAt(146, 1.9f);
			Do("run 1");
			Assert.NotNull(Find("zabrana"));
			// At x 149 the barrier marks itself destroyed within 0.2 s, but the object is removed
			// only in the next 0.2 s.
			HeroAt(149, 1.9f);
			Do("run 0.2");
			Assert.Contains("znicene = true", Out);
			Assert.NotNull(Find("zabrana"));
			Do("run 0.2");
			Assert.Null(Find("zabrana"));
		}

		[Fact]
		public void Thrower_ReleasedWithItsVelocityOnceHeroIsNear_PlaysElevatorSounds()
		{
			Level();
			// The thrower starts kinematic. With the hero at (156,3) it still sits at (160,6)
			// after 0.28 s, then within the next 0.1 s it is released with velocity (-5,3).
			Assert.True(Rb("vrhac").isKinematic);
			HeroAt(156, 3);
			Do("run 0.28");
			Assert.Equal(new Vector3(160, 6, 0), Find("vrhac").transform.position);
			Do("run 0.1");
			Assert.False(Rb("vrhac").isKinematic);
			Assert.Equal(new Vector3(-5, 3, 0), Rb("vrhac").velocity);
			// The start sound plays once. The loop begins only afterwards, within half a second.
			Assert.True(Get<AudioSource>("vrhac/gramec/elevator_start").isPlaying);
			Assert.False(Get<AudioSource>("vrhac/gramec/elevator_loop").isPlaying);
			Do("run 0.5");
			Assert.True(Get<AudioSource>("vrhac/gramec/elevator_loop").isPlaying);
			Assert.Equal(1, Get<AudioSource>("vrhac/gramec/elevator_start").playCount);
		}

		/// <summary>
		/// spin is the side the hero ends on: -1 means moved 20 to the left, +1 means 20 to the
		/// right.
		/// </summary>
		[Theory]
		[InlineData(167, -1)]   // the hero passes and goes on left
		[InlineData(165, 1)]
		public void Chaser_WakesAfterItsDelay_RollsTowardHero(float heroX, float spin)
		{
			Level();
			HeroAt(heroX, 1.9f);
			// 0.4 s after the hero comes near, the chaser is still kinematic; by 0.9 s it has
			// woken.
			Do("run 0.4");
			Assert.True(Rb("prenasledovac").isKinematic);
			HeroAt(heroX + 20 * spin, 1.9f);
			Do("run 0.5");
			Assert.False(Rb("prenasledovac").isKinematic);
			// In Unity a negative z angular velocity is clockwise, so the expected sign is the
			// opposite of spin.
			Assert.Equal(-spin, Mathf.Sign(Rb("prenasledovac").angularVelocity.z));   // clockwise rolls right
			Clean();
		}
	}

	public class LevelObjectMovingTests : LevelObjectPlay
	{
		[Fact]
		public void Elevator_StandingOnItMovesItAfter1s_CentresHero_StopSoundOncePerTrip()
		{
			Level();
			// The hero stands just right of the elevator's centre, and 0.1 s after the detector
			// fires the torso is pushed left.
			HeroAt(78.5f, 2.5f);
			Do("trigger vytah/detektor " + Hero + "torso enter", "run 0.1");
			Assert.True(Rb(Hero + "torso").velocity.x < 0);
			// At 0.95 s the elevator is still at its rest height of 0.15, so movement starts only
			// after about a second.
			Do("run 0.85");
			Assert.Equal(0.15f, Find("vytah").transform.position.y, 2);
			// Three seconds on it is at the top, 8.15, and the start sound has played exactly
			// once.
			Do("run 3");
			Assert.Equal(8.15f, Find("vytah").transform.position.y, 1);
			Assert.Equal(1, Get<AudioSource>("vytah/gramec/elevator_start").playCount);
			var stop = Get<AudioSource>("vytah/gramec/elevator_stop");
			// Two hits on the top stopper in a row play the stop sound only once.
			Do("collide vytah zastavovac_vytahu_hore enter", "collide vytah zastavovac_vytahu_hore enter");
			Assert.Equal(1, stop.playCount);
			// After the hero leaves, it returns to 0.15 within 4 s, and the bottom stopper plays
			// the stop sound a second time, once per trip.
			Do("trigger vytah/detektor " + Hero + "torso exit", "run 4", "collide vytah zastavovac_vytahu_dole enter");
			Assert.Equal(0.15f, Find("vytah").transform.position.y, 1);
			Assert.Equal(2, stop.playCount);
			Clean();
		}

		[Fact]
		public void Cart_CentresEachFootByItsOwnOffset_DrivesWheels_LocksThemOffItOrFallen()
		{
			Level();
			HeroAt(92, 3.2f);   // back foot over the detector's centre, front foot 0.2 ahead
			// At 0.9 s the front foot is still at rest. By 1.1 s it is pulled left toward its own
			// spot, while the already-centred back foot stays at 0 and both wheels spin negative
			// on z.
			Do("trigger vozik/vozik_telo/detektor " + Hero + "torso enter", "run 0.9");
			Assert.Equal(0, Rb(Hero + "front_foot_r").velocity.x);
			Do("run 0.2");
			Assert.True(Rb(Hero + "front_foot_r").velocity.x < -0.5f);
			Assert.Equal(0, Rb(Hero + "back_foot_r").velocity.x);
			Assert.True(Rb("vozik_koleso_lave").angularVelocity.z < 0 && Rb("vozik_koleso_prave").angularVelocity.z < 0);
			// After the hero leaves, the wheels stay free (max angular velocity 10) at 1.9 s. By
			// 2.1 s they are locked to 0 and stopped.
			Do("trigger vozik/vozik_telo/detektor " + Hero + "torso exit", "set " + Hero + "front_foot_r Rigidbody velocity 0,0", "run 1.9");
			Assert.Equal(10, Rb("vozik_koleso_lave").maxAngularVelocity);
			Do("run 0.2");
			Assert.Equal(0, Rb("vozik_koleso_lave").maxAngularVelocity);
			Assert.Equal(Vector3.zero, Rb("vozik_koleso_prave").angularVelocity);
			// Stepping back on frees them after about a second. A marble hit on a foot locks them
			// again within 0.1 s.
			Do("trigger vozik/vozik_telo/detektor " + Hero + "torso enter", "run 1.1");
			Assert.Equal(10, Rb("vozik_koleso_lave").maxAngularVelocity);
			Do("collide gulicka " + Hero + "front_foot_r enter", "run 0.1");
			Assert.Equal(0, Rb("vozik_koleso_lave").maxAngularVelocity);
			Do("collide vozik/vozik_koleso_lave poda02 enter", "collide vozik/vozik_koleso_lave " + Hero + "head enter");   // wheels count ground contacts
			// Only the poda02 contact is counted; the head contact leaves the count at 1.
			Assert.Equal(1, Get<dotyk_kolo>("vozik/vozik_koleso_lave").pocet_dotykov);
		}

		[Fact]
		public void PushZone_PushesTorsoAlongItsOwnDirectionWhileInside()
		{
			Level();
			// Inside the zone the torso moves at (20,0,0). Turning the zone while the torso is
			// outside changes nothing.
			Do("trigger posuvak " + Hero + "torso enter", "run 0.2");
			Assert.Equal(new Vector3(20, 0, 0), Rb(Hero + "torso").velocity);
			Do("trigger posuvak " + Hero + "torso exit", "set posuvak Transform eulerAngles 0,0,90", "run 0.2");
			Assert.Equal(new Vector3(20, 0, 0), Rb(Hero + "torso").velocity);
			Do("trigger posuvak " + Hero + "torso enter", "run 0.1");
			// After re-entering, the push follows the zone's new 90-degree direction, so the
			// torso's y speed reaches 10.
			Assert.Equal(10, Rb(Hero + "torso").velocity.y, 2);
		}

		[Fact]
		public void ShotsHoldTheirVelocity_AFreeAxisStaysFree()
		{
			Level();
			// Arms the shooter, waits out its pause, and fires one dart and one ball.
			Do("send flusatko set_ready_true", "run 1", "trigger flusatko " + Hero + "torso enter", "trigger delo " + Hero + "torso enter");
			string dart = "bordel/sip01(Clone)", ball = "bordel/delova_gula(Clone)";
			// Both shots are knocked to (3,4). One step later the dart is back to (-15,0), while
			// the ball gets only its x back at -12 and keeps 4 on y.
			Do("set " + dart + " Rigidbody velocity 3,4", "set " + ball + " Rigidbody velocity 3,4", "run 0.02");
			Assert.Equal(new Vector3(-15, 0, 0), Rb(dart).velocity);
			Assert.Equal(new Vector3(-12, 4, 0), Rb(ball).velocity);
		}

		[Fact]
		public void Roller_PitchFollowsSpeed_TriggerSetsTorque_LimbTouchKills()
		{
			Level();
			var motor = Get<AudioSource>("valec/gramec/motor01");
			Assert.Equal(1, motor.pitch);
			// Pitch follows speed: 1 at rest, 1.25 at speed 5, but only 1.5 at speed 20. A
			// straight line through the first two points would give 2.
			Do("set valec Rigidbody velocity 5,0", "run 0.02");
			Assert.Equal(1.25f, motor.pitch, 2);
			Do("set valec Rigidbody velocity 20,0", "run 0.02");
			Assert.Equal(1.5f, motor.pitch, 2);
			// Entering rychlost_valec sets the roller's torque to -100 about z.
			Do("trigger valec rychlost_valec enter");
			Assert.Equal(new Vector3(0, 0, -100), Get<ConstantForce>("valec").torque);
			// A crate touching the roller does not kill; a hero limb does, printing failed_prid().
			Do("collide valec voda/bedna enter", "run 0.1");
			Assert.DoesNotContain("failed_prid()", Out);
			Do("collide valec " + Hero + "back_leg_lower enter", "run 0.1");
			Assert.Contains("failed_prid()", Out);
		}

		[Fact]
		public void Roller_SpeedZero_StopsIt_AndTouchNoLongerKills()
		{
			Level();
			// The stop trigger sets max angular velocity to 0, halts the spin and removes
			// kolizia_smrt, so the limb contact after it prints nothing.
			Do("trigger valec rychlost_valec_stop enter", "run 0.02", "collide valec " + Hero + "back_leg_lower enter", "run 0.5");
			Assert.Equal(0, Rb("valec").maxAngularVelocity);
			Assert.Equal(Vector3.zero, Rb("valec").angularVelocity);
			Assert.Null(Get<kolizia_smrt>("valec"));
			Assert.DoesNotContain("failed_prid()", Out);
			Clean();
		}

		[Fact]
		public void Pendulum_ForceFlipsPast90Degrees_KeptBetween()
		{
			Level();
			var cf = Get<ConstantForce>("kyvadlo");
			// Each pair is the angle set and the relativeForce.x expected one step later. Past 90
			// (100) the force is -5, past -90 it is +5, and 30 or -30 keep the previous value, so
			// the order of the pairs matters.
			foreach (var (z, x) in new[] { (100, -5f), (30, -5f), (-100, 5f), (-30, 5f), (100, -5f) })
			{
				Do("set kyvadlo Transform eulerAngles 0,0," + z, "run 0.02");
				Assert.Equal(x, cf.relativeForce.x);
			}
		}

		[Fact]
		public void Rotor_TurnsInQuarterSteps()
		{
			// Skips Level, so times count from the scene start. The rotor holds at 0 until about 2
			// s, is mid-turn at 2.2 s and reaches 90 by 3.1 s.
			Start("level001");
			Do("run 1.9");
			Assert.Equal(0, Z("rotor"), 1);
			Do("run 0.3");
			Assert.InRange(Z("rotor"), 10, 80);
			Do("run 0.9");
			Assert.Equal(90, Z("rotor"), 1);
			foreach (var z in new[] { 180, 270, 0, 90 })   // each quarter turn takes 0.6 s, then it holds for 1 s
			{
				Do("run 1.6");
				Assert.Equal(z, Z("rotor"), 1);
			}
			Clean();
		}

		[Fact]
		public void Timers_FlipForceAndMotorEachPeriod_BumperFlipsWhatHitsIt()
		{
			Start("level001");
			var force = Get<ConstantForce>("piest");
			var hinge = Get<HingeJoint>("lopatka");
			// At 1.4 s the piston's force is +60 and it is rising. By 1.6 s the force has flipped
			// to -60, with the paddle motor at 60, and by 2.1 s the motor has flipped to -60.
			Do("run 1.4");
			Assert.Equal(60, force.force.y);
			Assert.True(Rb("piest").velocity.y > 0);
			Do("run 0.2");
			Assert.Equal(-60, force.force.y);
			Assert.Equal(60, hinge.motor.targetVelocity);
			Do("run 0.5");
			Assert.Equal(-60, hinge.motor.targetVelocity);
			Assert.True(Rb("piest").velocity.y < 0);
			// A bumper hit flips the piston's force back to +60 at once and prints kolizia. The
			// timer flips it again within 1.5 s.
			Do("collide odrazko piest enter");
			Assert.Equal(60, force.force.y);
			Assert.Contains("kolizia", Out);
			Do("run 1.5");
			Assert.Equal(-60, force.force.y);
		}

		[Fact]
		public void Crusher_StoppedForGoodByZastavovac()
		{
			Level();
			// A crate contact activates the crusher. Entering and leaving zastavovac turns it off,
			// and a second later it is still off.
			Do("collide drtic voda/bedna enter");
			Assert.True(Get<drtic_skript>("drtic").aktivny);
			Do("collide drtic zastavovac enter", "collide drtic zastavovac exit", "run 1");
			Assert.False(Get<drtic_skript>("drtic").aktivny);
		}
	}

	public class LevelObjectHelperTests : LevelObjectPlay
	{
		[Fact]
		public void SceneStart_Reparents_HidesMesh_SizesFill_PicksSprite_PlaysFlag()
		{
			// Before the first step the flag's animation is not playing. One step later kamen is
			// under bordel, and the mesh of neviditelna_stena is hidden while its collider stays
			// on.
			Start("level001");
			Assert.False(Get<Animation>("vlajka").isPlaying);
			Do("run 0.02");
			Assert.NotNull(Find("bordel/kamen"));
			Assert.False(Get<MeshRenderer>("neviditelna_stena").enabled);
			Assert.True(Get<BoxCollider>("neviditelna_stena").enabled);
			// The fill is sized 1 by 4 at its parent's origin, and kvet shows one of three
			// sprites. The flag starts within a second.
			Assert.Equal(new Vector2(1, 4), Get<SpriteRenderer>("stena/vypln").size);
			Assert.Equal(Vector3.zero, Find("stena/vypln").transform.localPosition);
			Assert.Contains(Get<SpriteRenderer>("kvet").sprite.name, new[] { "kvet01", "kvet02", "kvet03" });
			Do("run 1");
			Assert.True(Get<Animation>("vlajka").isPlaying);
			Clean();
		}

		[Fact]
		public void AfterHalfASecond_RockTurnsConvexAndLoose_CrateCollidesOnlyByName()
		{
			Start("level001");
			// At 0.4 s skala is still kinematic and the crate still collides with stena.
			Do("run 0.4");
			Assert.True(Rb("skala").isKinematic);
			Collider crate = Get<Collider>("voda/bedna");
			Assert.False(Physics.GetIgnoreCollision(crate, Get<Collider>("stena")));
			// By 0.6 s skala is loose with a convex collider. The crate now ignores stena and the
			// hero's torso, but still collides with poda01.
			Do("run 0.2");
			Assert.False(Rb("skala").isKinematic);
			Assert.True(Get<MeshCollider>("skala").convex);
			Assert.True(Physics.GetIgnoreCollision(crate, Get<Collider>("stena")));
			Assert.True(Physics.GetIgnoreCollision(crate, Get<Collider>(Hero + "torso")));
			Assert.False(Physics.GetIgnoreCollision(crate, Get<Collider>("poda01")));
			// The crate gets the same water drag of 5 as the hero's limbs.
			Do("trigger voda voda/bedna enter");
			Assert.Equal(5, Rb("voda/bedna").drag);
		}

		[Fact]
		public void SlicedFrame_PiecesOnTheEdges_KeepTheirWorldSize()
		{
			Level();
			// These local functions read a frame piece's world position and world scale.
			Vector3 P(int i) { return Find("ram/kus" + i).transform.position; }
			Vector3 S(int i) { return Find("ram/kus" + i).transform.lossyScale; }
			// The pieces span x 113 to 119 and y 4.5 to 5.5.
			Assert.Equal(new Vector2(113, 5.5f), (Vector2)P(1));
			Assert.Equal(new Vector2(116, 5.5f), (Vector2)P(2));
			Assert.Equal(new Vector2(119, 4.5f), (Vector2)P(8));
			Assert.Equal(new Vector2(113, 5), (Vector2)P(4));
			// Pieces 1, 3, 6 and 8 keep a world width of 0.3. The stretched kus2 is 3 wide but
			// still 0.3 thick, and kus5 is 0.3 wide and 1 tall.
			foreach (int i in new[] { 1, 3, 6, 8 }) Assert.Equal(0.3f, S(i).x, 3);
			Assert.Equal(0.3f, S(1).y, 3);
			Assert.Equal(3, S(2).x, 3);
			Assert.Equal(0.3f, S(2).y, 3);
			Assert.Equal(0.3f, S(5).x, 3);
			Assert.Equal(1, S(5).y, 3);
			// Pieces sort above the frame's own renderer, kus2 by 5 and kus8 by 10.
			int centre = Get<SpriteRenderer>("ram").sortingOrder;
			Assert.Equal(centre + 5, Get<SpriteRenderer>("ram/kus2").sortingOrder);
			Assert.Equal(centre + 10, Get<SpriteRenderer>("ram/kus8").sortingOrder);
		}

		[Fact]
		public void Followers_RopeFollowsElevatorX_PupilLooksAwayFromHead()
		{
			Level();
			// The rope takes the elevator's x of 80 but keeps its own y of 4.5.
			Do("set vytah Transform position 80,3", "run 0.02");
			Assert.Equal(new Vector3(80, 4.5f, 0), Find("vytah_lano").transform.position);
			Assert.Equal(12.4f, Z("oko/zrenicka"), 0);   // head at the lower left
			// Angles here are compared to whole degrees.
			HeroAt(20, 4.15f);
			Do("run 0.02");
			Assert.Equal(180, Z("oko/zrenicka"), 0);      // head to the right, level with it
		}

		[Fact]
		public void StayAwake_WakesTheElevatorEachStep()
		{
			Level();
			// Both bodies are put to sleep, but after one step only the elevator has been woken.
			Rb("vytah").Sleep();
			Rb("sud").Sleep();
			Do("run 0.02");
			Assert.False(Rb("vytah").IsSleeping());
			Assert.True(Rb("sud").IsSleeping());
		}

		[Theory]
		[InlineData(0, "pozadie01")]
		[InlineData(5, "pozadie01")]
		[InlineData(8, "pozadie02")]
		[InlineData(13, "pozadie03")]
		[InlineData(20, "pozadie03")]
		public void Background_ChosenByLevel(int level, string shown)
		{
			// Start runs with no scene name, so hrana_levelka can be set before level001 loads.
			Start();
			_menu.hrana_levelka = level;
			Do("load level001", "run 0.02");
			// Exactly one background is active: pozadie01 for 0 and 5, pozadie02 for 8, pozadie03
			// for 13 and 20.
			foreach (var n in new[] { "pozadie01", "pozadie02", "pozadie03" }) Assert.Equal(n == shown, On("pozadie/" + n));
		}

		[Fact]
		public void Moje_RangeIsInclusive_AnglesAsInInspector_SortingLayerOnChildren()
		{
			Level();
			// 300 draws of random_range(1,3) include 3, so the upper end is inclusive, unlike
			// Unity's integer Random.Range.
			var seen = Enumerable.Range(0, 300).Select(_ => _moje.random_range(1, 3)).Distinct().OrderBy(v => v);
			Assert.Equal(new[] { 1, 2, 3 }, seen);
			// uhol_inspector turns angles above 180 negative: 350 becomes -10, 200 becomes -160,
			// and 20 stays 20.
			Do("set kyvadlo Transform eulerAngles 350,20,200");
			Vector3 a = _moje.uhol_inspector(Find("kyvadlo"));
			Assert.Equal(new Vector3(-10, 20, -160), new Vector3(Mathf.Round(a.x), Mathf.Round(a.y), Mathf.Round(a.z)));
			// With true, every SpriteRenderer under ram takes the layer; with false, only kvet's
			// own renderer is checked.
			_moje.nastav_sorting_layer(Find("ram"), "front", true);
			Assert.True(Find("ram").GetComponentsInChildren<SpriteRenderer>().All(r => r.sortingLayerName == "front"));
			_moje.nastav_sorting_layer(Find("kvet"), "back", false);
			Assert.Equal("back", Get<SpriteRenderer>("kvet").sortingLayerName);
		}
	}
}

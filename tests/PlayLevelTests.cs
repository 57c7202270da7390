// Playing level001: start, stars, goal, failure, restart, pause, music, camera and analytics, driven
// through the example's scenes and commands.
using System;
using System.Linq;
using Facebook.Unity;
using TMPro;
using UnityEngine.Purchasing;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Helpers shared by both level test classes: prefs written before a run, the trip from the
	/// menu into level001, finishing and dying, and reads of the scene, positions and the camera.
	/// </summary>
	public abstract class PlayLevelBase : Play
	{
		/// <summary>
		/// Unlike the menu tests' Cam, this is only the quoted name; callers add "send " before it
		/// and the message after it.
		/// </summary>
		protected const string Cam = "\"Main Camera\"";

		// a saved game as the next run reads it: lives, reached level, and level 1's (then level 2..'s) stars and score
		protected void Saved(int zivoty, int levelka, int stars1 = 0, int score1 = 0, int starsRest = 0)
		{
			// Reload first, so the keys below go over the per-test file's contents.
			PlayerPrefs.Reload();
			var hv = new int[40]; var sc = new int[40];
			hv[0] = stars1; sc[0] = score1;
			// Extra stars fill from level 2 on, three per level: starsRest 11 gives 3, 3, 3 and 2
			// at indices 1 to 4, and the loop ends when none are left.
			for (int i = 1; starsRest > 0; i++) { hv[i] = Math.Min(3, starsRest); starsRest -= hv[i]; }
			PlayerPrefs.SetInt("zivoty", zivoty);
			PlayerPrefs.SetInt("levelka", levelka);
			PlayerPrefs.SetInt("typ", 1);
			PlayerPrefsX.SetIntArray("pole_hviezdy", hv);
			PlayerPrefsX.SetIntArray("pole_score", sc);
			PlayerPrefs.Save();
		}

		// the menu, a level button (or Space's jump to the reached level), then the loading scene
		protected void FromMenu(string click = "lev_btn_click lev001")
		{
			// Three seconds for the menu's opening, then the click, then five seconds. That covers
			// the fade, the loading scene and level001's load, which take under three seconds in
			// the menu tests.
			Start();
			Do("run 3", "send " + Cam + " " + click, "run 5");
		}

		protected void Finish(params int[] stars)
		{
			// Each number s triggers the star named hviezdicka0 followed by s, so only single
			// digits name a star. Then come the goal and twelve seconds for the well-done panel to
			// finish counting.
			foreach (int s in stars) Do("trigger hviezdicka0" + s + " torso enter");
			Do("trigger ciel torso enter", "run 12");
		}

		/// <summary>
		/// Sets mrtvy directly on the move controller, which the level handles as a failure.
		/// </summary>
		protected void Die() { Do("set ragdoll_panko move_controller_script mrtvy true"); }

		protected static Vector3 Local(string path) { return Find(path).transform.localPosition; }
		protected static int[] Arr(string key) { return PlayerPrefsX.GetIntArray(key); }
		/// <summary>
		/// Prints the scene name with the scene command and takes the last non-empty line of all
		/// output.
		/// </summary>
		protected string Scene() { Do("scene"); return output.ToString().TrimEnd().Split('\n').Last().Trim(); }
		protected static Awesome2DCamera Awe { get { return Find("Main Camera").GetComponent<Awesome2DCamera>(); } }
	}

	public class PlayLevelJobs : PlayLevelBase
	{
		[Theory]
		[InlineData(true, "level 1", "<sprite=3>5")]
		[InlineData(false, "level 0", "<sprite=3>9")]   // loaded directly: no level chosen, the lives a new process has
		public void Start_ShowsLevelLivesAndCountingTime(bool fromMenu, string level, string lives)
		{
			if (fromMenu) FromMenu(); else Start("level001");
			Do("run 3");
			Assert.Equal("level001", Scene());
			Assert.Equal(level, Text("Canvas/level_txt"));
			Assert.Equal(lives, Text("Canvas/zivoty_txt"));
			Assert.False(On("Canvas_zakrytie/zakrytie"));
			Assert.True(Find("Canvas/gramec/xmelodia2").GetComponent<AudioSource>().isPlaying);
			// The first six characters of the time text are skipped and the rest parsed as
			// seconds; two more seconds of play add one or two.
			int t = int.Parse(Text("Canvas/time_txt").Substring(6));
			Do("run 2");
			Assert.InRange(int.Parse(Text("Canvas/time_txt").Substring(6)), t + 1, t + 2);
			Assert.Empty(Engine.errors);
		}

		[Theory]
		[InlineData("lev001", "pozadie01")]
		[InlineData("lev004", "pozadie02")]
		[InlineData("lev020", "pozadie03")]
		public void Start_BackgroundFollowsLevelNumber(string button, string shown)
		{
			FromMenu("lev_btn_click " + button);   // a locked level's button still starts its level
			Do("run 1");
			// The scene and the level text follow the button's number: lev020 loads level020 and
			// shows "level 20". Levels 1, 4 and 20 show pozadie01, 02 and 03.
			Assert.Equal("level" + button.Substring(3), Scene());
			Assert.Equal("level " + int.Parse(button.Substring(3)), Text("Canvas/level_txt"));
			foreach (var p in new[] { "pozadie01", "pozadie02", "pozadie03" }) Assert.Equal(p == shown, On("pozadie/" + p));
		}

		[Fact]
		public void Stars_PickedUpShowInHudAndCountAtGoal()
		{
			FromMenu();
			// The same star touched by a second limb counts once, so only the first HUD star
			// shows.
			Do("trigger hviezdicka01 torso enter", "trigger hviezdicka01 front_hand enter");
			Assert.False(On("hviezdicka01"));
			Assert.True(On("Canvas/hviezdicky/hviezda01"));
			Assert.False(On("Canvas/hviezdicky/hviezda02"));
			Finish(2, 3);
			Assert.Equal("AWESOME!!!", Text("Canvas/well_done/napis_txt"));
			Assert.Equal(new Vector3(250, 180, 0), Local("Canvas/well_done/hviezdy/hviezda03"));
			// The first three hit sounds rise in pitch by 0.25 per star.
			Assert.Equal(new[] { 0.75f, 1f, 1.25f }, Find("Canvas/gramec/hit01").GetComponent<AudioSource>().playPitches.Take(3));
			Assert.Equal(3, Arr("pole_hviezdy")[0]);
		}

		[Fact]
		public void Stars_TouchedAfterGoalDontCount()
		{
			FromMenu();
			// The goal comes six seconds in, and a star touched 0.85 s after it is not added, so
			// one star is saved.
			Do("run 6", "trigger hviezdicka01 torso enter", "trigger ciel torso enter", "run 0.85", "trigger hviezdicka02 front_hand enter", "run 15");
			Assert.Equal("score: " + Arr("pole_score")[0], Text("Canvas/well_done/score_txt"));
			Assert.Equal(Vector3.one, Find("Canvas/well_done/buttons").transform.localScale);
			Assert.Equal(1, Arr("pole_hviezdy")[0]);
		}

		[Fact]
		public void Goal_WellDoneCountsBonusSavesAndRefillsLives()
		{
			Saved(zivoty: 3, levelka: 1);
			FromMenu("space_btn_goto_level");
			// well_done is still hidden 0.2 s after the goal and shown by 0.4 s.
			Do("trigger ciel torso enter", "run 0.2");
			Assert.False(On("Canvas/well_done"));
			Do("run 0.2");
			Assert.True(On("Canvas/well_done"));
			Assert.Equal("you did it!", Text("Canvas/well_done/napis_txt"));
			Do("run 12");
			int time = int.Parse(Text("Canvas/time_txt").Substring(6));
			// The score is 100 plus 100 per second under 200: a time of 12 gives 100 + 188 × 100 =
			// 18900.
			Assert.Equal("score: " + (100 + (200 - time) * 100), Text("Canvas/well_done/score_txt"));
			Assert.Equal(Vector3.one, Find("Canvas/well_done/buttons").transform.localScale);
			Assert.Equal(100 + (200 - time) * 100, Arr("pole_score")[0]);
			// Finishing the reached level raises it to 2 and refills lives from 3 to 5.
			Assert.Equal(2, PlayerPrefs.GetInt("levelka"));
			Assert.Equal(5, PlayerPrefs.GetInt("zivoty"));
			Assert.Equal("<sprite=3>5", Text("Canvas/zivoty_txt"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void Failing_DropsLifeAnimatesTextSlidesPanel()
		{
			FromMenu();
			Die();
			float smallest = 1;
			// Sampled every 0.02 s for three seconds, the lives text shrinks below a tenth of its
			// size at some point.
			for (int i = 0; i < 150; i++) { Do("run 0.02"); smallest = Math.Min(smallest, Find("Canvas/zivoty_txt").transform.localScale.x); }
			Assert.True(smallest < 0.1f);
			Assert.Equal("<sprite=3>4", Text("Canvas/zivoty_txt"));
			Assert.Equal(4, PlayerPrefs.GetInt("zivoty"));
			Assert.Equal(0, Local("Canvas/failed").x);
			Assert.False(On("Canvas/hviezdicky"));
			Assert.Contains("failed_prid()", output.ToString());
		}

		[Fact]
		public void RestartAndContinue_GoThroughLoadingScene()
		{
			FromMenu();
			Die();
			// Space after failing passes through _scene_medzi and returns to level001, with the
			// lost life kept.
			Do("run 1", "key Space", "run 0.5");
			Assert.Equal("_scene_medzi", Scene());
			Do("run 5");
			Assert.Equal("level001", Scene());
			Assert.Equal("<sprite=3>4", Text("Canvas/zivoty_txt"));
			Do("run 3", "key R", "run 0.5");
			Assert.Equal("_scene_medzi", Scene());
			while (Scene() != "level001") Do("run 0.1");
			Do("key R", "run 0.6");                  // during the level's fade-in
			Assert.Equal("_scene_medzi", Scene());
			// continue_btn_click from the level goes to the menu with the levels panel in view.
			Do("run 5", "run 3", "send " + Cam + " continue_btn_click", "run 5");
			Assert.Equal("_menu", Scene());
			Assert.Equal(0, Local("Canvas/levelky").y);
		}

		[Fact]
		public void Pause_StopsTimeSoundAndPanelButtons_ResumesFaster()
		{
			FromMenu();
			Do("key P", "run 2");
			string t = Text("Canvas/time_txt");
			Assert.True(On("Canvas/options_menu"));
			// P pauses the level: time scale and listener volume are both 0, and the time text
			// stops.
			Assert.Equal(0, Time.timeScale);
			Assert.Equal(0, AudioListener.volume);
			Do("run 2");
			Assert.Equal(t, Text("Canvas/time_txt"));
			Do("key Escape");
			Assert.False(On("Canvas/options_menu"));
			// Escape resumes at a time scale of 1.8, not 1.
			Assert.Equal(1.8f, Time.timeScale);
			Assert.Equal(1, AudioListener.volume);
			Die();
			Do("run 2", "key P");
			// After failing, P hides the failed panel's buttons and a second P shows them again.
			Assert.False(On("Canvas/failed/buttons"));
			Do("key P");
			Assert.True(On("Canvas/failed/buttons"));
		}

		[Fact]
		public void Music_LevelMelodyThenOddLevelsWellDoneMelody()
		{
			FromMenu();
			Do("run 1");
			var melody = Find("Canvas/gramec/xmelodia2").GetComponent<AudioSource>();
			Assert.True(melody.isPlaying);
			Finish();
			Assert.False(melody.isPlaying);
			Assert.True(Find("Canvas/gramec/melodia3_2").GetComponent<AudioSource>().isPlaying);   // level 1 is odd
			Assert.Equal(0, Find("Canvas/gramec/melodia3_1").GetComponent<AudioSource>().playCount);
		}

		[Fact]
		public void Camera_FollowsHeadAheadWithinBordersAndShakes()
		{
			Start("level001");
			Do("run 3", "set ragdoll_panko Transform position 100,0,0", "run 3");
			Vector3 head = Find("ragdoll_panko/head").transform.position, cam = Find("Main Camera").transform.position;
			Assert.InRange(cam.x - head.x, 1.9f, 2.01f);   // 5 × facing_offset ahead
			Assert.InRange(cam.y - head.y, 0.45f, 0.51f);  // 5 × offset above
			Do("set ragdoll_panko Transform position 208,0,0", "run 3");
			// Near the right border at 210, the camera stops at 210 - 5 × 16/9 ≈ 201.11, half the
			// width of a size-5 orthographic view at 16:9. The left border at -10 gives -1.11.
			Assert.Equal(210 - 5 * 16 / 9f, Find("Main Camera").transform.position.x, 2);
			Do("set ragdoll_panko Transform position -8,0,0", "run 3");
			Assert.Equal(-10 + 5 * 16 / 9f, Find("Main Camera").transform.position.x, 2);
			Do("trigger ciel torso enter", "run 0.52");
			// 0.52 s after the goal a shake of about 0.4 s is running, and it has ended 0.4 s
			// later.
			Assert.Equal(0.4f, Awe.shakeDuration, 1);
			Do("run 0.4");
			Assert.True(Awe.shakeDuration <= 0);
		}

		[Fact]
		public void Camera_ZoomZonesRetargetAndRezoom()
		{
			Start("level001");
			Do("run 3", "set ragdoll_panko Transform position 171,0,0", "run 2", "trigger zoom01/zoom_trigger torso enter", "run 3");
			Assert.Same(Find("zoom01/zoom_bod"), Awe.target);
			Assert.Equal(178 - 5 * 16 / 9f, Find("Main Camera").transform.position.x, 2);   // zoom_bod is the right border now
			// Leaving the zone returns the target to the head and disables the trigger's collider,
			// so the zone acts once.
			Do("trigger zoom01/zoom_trigger torso exit", "run 4.5");
			Assert.Same(Find("ragdoll_panko/head"), Awe.target);
			Assert.False(Find("zoom01/zoom_trigger").GetComponent<Collider>().enabled);
			Do("trigger zoom_offset torso enter", "run 2.1");
			Assert.Equal(0.3f, Awe.offset.y, 3);
			// zoom_offset moves the offset's y to 0.3 and the size to 6 within 2.1 s.
			Assert.Equal(6f, Find("Main Camera").GetComponent<Camera>().orthographicSize, 3);
		}

		[Fact]
		public void Analytics_LogsFailedRestartAndCompleted()
		{
			FromMenu();
			Die();
			Do("run 2", "key Space", "run 8");
			Finish();
			// The failure is logged with the lives before the drop, 5, and the restart with 4. The
			// goal adds level_completed, giving three events in that order.
			Assert.Contains("[FB] event failed {level=1, lives=5}", output.ToString());
			Assert.Contains("[FB] event restart {level=1, lives=4}", output.ToString());
			Assert.Equal(new[] { "failed", "restart", "level_completed" }, FB.loggedEvents.Select(e => e.name));
		}
	}

	public class PlayLevelRules : PlayLevelBase
	{
		[Theory]   // one extra second of play makes the bonus odd in one of the cases
		[InlineData(0)]
		[InlineData(1)]
		public void Goal_ScoreShownEqualsScoreSaved(int wait)
		{
			FromMenu();
			Do("run " + wait);
			Finish();
			Assert.Equal("score: " + Arr("pole_score")[0], Text("Canvas/well_done/score_txt"));
		}

		[Theory]
		[InlineData(100, 1, 0, true, 1)]          // a replay beating the stored score: a record; stars never fall
		[InlineData(999999, 0, 2, false, 2)]      // a lower score keeps the stored one; more stars count
		public void Goal_ReplayKeepsRecordAndBestStars(int score, int stars, int collect, bool record, int savedStars)
		{
			// Level 2 reached, with level 1's stored stars and score taken from the data row.
			Saved(5, 2, stars, score);
			FromMenu();
			Finish(Enumerable.Range(1, collect).ToArray());
			string shown = Text("Canvas/well_done/score_txt");
			Assert.Equal(record, shown.EndsWith("\n\nNEW RECORD!"));
			// A record adds NEW RECORD! after a blank line. The saved score is then the number
			// after the seven characters of "score: " on the first line.
			Assert.Equal(record ? int.Parse(shown.Split('\n')[0].Substring(7)) : score, Arr("pole_score")[0]);
			// Saved stars are the higher of stored and collected: 1 stays over 0, and 2 replaces
			// 0.
			Assert.Equal(savedStars, Arr("pole_hviezdy")[0]);
			Assert.Equal(2, PlayerPrefs.GetInt("levelka"));
		}

		[Fact]
		public void Goal_LastLevelStaysAt40()
		{
			Saved(5, 40);
			FromMenu("space_btn_goto_level");   // level040 is not built here: level001 plays as level 40
			Do("load level001", "run 3");
			Finish();
			// Reaching level 40's goal keeps the reached level at 40, and its score goes in slot
			// 39.
			Assert.Equal(40, PlayerPrefs.GetInt("levelka"));
			Assert.True(Arr("pole_score")[39] > 0);
		}

		[Theory]
		[InlineData(11, true)]    // 12 stars reached: hero 2
		[InlineData(12, false)]   // 13: no new threshold
		public void Goal_NewHeroUnlockedWhenStarsReachThreshold(int before, bool unlocked)
		{
			// starsRest 11 puts 3, 3, 3 and 2 on levels 2 to 5; one star at the goal makes 12.
			Saved(5, 1, starsRest: before);
			FromMenu();
			Finish(1);
			Assert.Equal(unlocked, Text("Canvas/well_done/score_txt").EndsWith("\n\nNEW HERO UNLOCKED!!!"));
			Do("send " + Cam + " continue_btn_click", "run 5");
			// Back in the menu, the hero button shows sipka01 only after an unlock.
			Assert.Equal(unlocked, On("Canvas/levelky/hero_btn/sipka01"));
		}

		[Fact]
		public void Goal_LoadedDirectlySavesNoScore()
		{
			Start("level001");
			Do("run 3");
			Finish(1);
			// Loaded directly, the level prints hru neukladam; with one star its text is GOOD JOB.
			Assert.Contains("hru neukladam", output.ToString());
			Assert.Equal("GOOD JOB", Text("Canvas/well_done/napis_txt"));
			Assert.Equal(Vector3.one, Find("Canvas/well_done/buttons").transform.localScale);
			// Passes when the score key is missing or holds only zeros.
			Assert.False(PlayerPrefs.HasKey("pole_score") && Arr("pole_score").Any(s => s > 0));
			Assert.Empty(Engine.errors);
		}
	}
}

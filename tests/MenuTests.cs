// The menu, played through the example's scene _menu and loop, and the rules it rests on.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each test plays the menu scene through Start and Do commands and checks positions, texts and
	/// saved prefs. Asserting that Engine.errors is empty at the end catches any exception the
	/// scene logged along the way.
	/// </summary>
	public class MenuTests : Play
	{
		/// <summary>
		/// The camera's name contains a space, so it is quoted to reach the send command as one
		/// name. Callers append the message and its argument, as in Cam + "lev_btn_click lev001".
		/// </summary>
		const string Cam = "send \"Main Camera\" ";
		/// <summary>
		/// These are local positions, so slide values asserted below, such as 0, -1600 or 1200, are
		/// relative to each object's parent.
		/// </summary>
		static Vector3 Pos(string path) { return Find(path).transform.localPosition; }
		/// <summary>
		/// Both mixer parameters are read through the mixer held by music_btn's prepni_button; the
		/// bool that GetFloat returns is dropped.
		/// </summary>
		static float Mixer(string param) { float v; Get<prepni_button>("music_btn").masterMixer.GetFloat(param, out v); return v; }

		// a save as an earlier run left it
		static void Saved(int levelka, int[] hviezdy, int[] score, string key = null, int value = 0)
		{
			// Reload comes first, so the in-memory prefs match the per-test file before the keys
			// below are written over it.
			PlayerPrefs.Reload();
			PlayerPrefs.SetInt("levelka", levelka);
			// Lives are always written as 3, which is why later starts show "<sprite=3>3".
			PlayerPrefs.SetInt("zivoty", 3);
			PlayerPrefs.SetInt("typ", 1);
			PlayerPrefsX.SetIntArray("pole_hviezdy", hviezdy);
			PlayerPrefsX.SetIntArray("pole_score", score);
			// An optional extra key, such as typ_ovladania in the options test.
			if (key != null) PlayerPrefs.SetInt(key, value);
			// Saving writes the file that the next Start, acting as a new process, reads.
			PlayerPrefs.Save();
		}
		/// <summary>
		/// Pads with zeros to the given length: Arr(20, 100, 200) is 100, 200 and eighteen zeros.
		/// More leading values than the length makes the array size negative, and that throws.
		/// </summary>
		static int[] Arr(int length, params int[] first) { return first.Concat(new int[length - first.Length]).ToArray(); }

		// the premium bought through the offer's button, with the store made to pay by this test
		void Buy()
		{
			UnityPurchasing.TestPays = true;
			Do("send Canvas_restore/restore_menu ok_btn_click");
			UnityPurchasing.TestResetStore();
			// The no_ads key is how these tests recognise that the premium was bought.
			Assert.True(PlayerPrefs.HasKey("no_ads"));
		}

		/// <summary>
		/// Three seconds let the opening slide finish, and two more after play_btn_click let the
		/// levels panel reach y 0.
		/// </summary>
		void ToLevels() { Do("run 3", Cam + "play_btn_click", "run 2"); }

		[Fact]
		public void FirstStart_SavesDefaults_ShowsTotals_SlidesTitlesIn_PlaysMelody()
		{
			// Saved is not called, so the run starts from an empty prefs file and every default
			// below comes from the game itself.
			Start();
			Do("run 3");
			Assert.Equal("TOTAL SCORE\n0", Text("levelky/total_score"));
			Assert.Equal("<sprite=7>0", Text("levelky/total_stars"));
			Assert.Equal("<sprite=3>5", Text("levelky/zivoty_txt"));
			Assert.Equal(-212f, Pos("titulok").y);
			Assert.Equal(31f, Pos("play_btn").x);
			Assert.Equal(31f, Pos("how_btn").x);
			Assert.True(Get<AudioSource>("gramec/xmelodia1").isPlaying);
			Assert.False(On("zakrytie"));
			PlayerPrefs.Reload();   // what the file holds
			// The defaults reached the file, not only memory: level 1 reached, 5 lives and 40 star
			// slots.
			Assert.Equal(1, PlayerPrefs.GetInt("levelka"));
			Assert.Equal(5, PlayerPrefs.GetInt("zivoty"));
			Assert.Equal(40, PlayerPrefsX.GetIntArray("pole_hviezdy").Length);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void LaterStart_ReadsProgressBack_PadsShortArraysWithTwentyZeros()
		{
			// Stars 3+2+1+0+3+3+3+3 give 18 and scores 100+200 give 300; both arrays are saved
			// with only 20 entries.
			Saved(9, Arr(20, 3, 2, 1, 0, 3, 3, 3, 3), Arr(20, 100, 200));
			// The second start checks that padding happens once: the arrays read back stay at 40
			// entries, with the saved values first.
			for (int run = 0; run < 2; run++)
			{
				Start();
				Do("run 3");
				Assert.Equal("TOTAL SCORE\n300", Text("levelky/total_score"));
				Assert.Equal("<sprite=7>18", Text("levelky/total_stars"));
				Assert.Equal("<sprite=3>3", Text("levelky/zivoty_txt"));
				Assert.Equal(Arr(40, 3, 2, 1, 0, 3, 3, 3, 3), PlayerPrefsX.GetIntArray("pole_hviezdy"));
				Assert.Equal(Arr(40, 100, 200), PlayerPrefsX.GetIntArray("pole_score"));
			}
			Assert.Equal(9, _menu.levelka);
			Assert.Empty(Engine.errors);
		}

		[Theory]
		[InlineData(true, 2, 0, 21)]
		[InlineData(true, 0, 500, 21)]
		[InlineData(true, 0, 0, 20)]
		[InlineData(false, 2, 500, 20)]
		public void PremiumPlayerWhoPlayedLevel20_GetsLevel21(bool premium, int stars20, int score20, int expected)
		{
			// Index 19 is level 20's slot, since slots run from level 1 at index 0.
			int[] h = new int[40], s = new int[40];
			h[19] = stars20; s[19] = score20;
			Saved(20, h, s);
			Start();
			Do("run 1");
			if (premium) Buy();
			// The rule is checked as a run starts, so a purchase only shows after this second
			// Start. With premium, stars alone or score alone give 21 and neither keeps 20;
			// without premium, 20 stays.
			Start();
			Do("run 1");
			Assert.Equal(expected, _menu.levelka);
		}

		[Fact]
		public void LevelSelect_UnlocksUpToReachedLevelWithStars_ShowsItsPage_ArrowsTurnPages_BackToMenu()
		{
			Saved(9, Arr(20, 3, 2, 1, 0), Arr(20));
			Start();
			ToLevels();
			Assert.Equal(0f, Pos("Canvas/levelky").y);
			// Pages are 1920 wide and hold four levels, so level n sits at -1920 × ((n - 1) / 4):
			// level 21 gives -9600 and level 40 gives -17280.
			Assert.Equal(-3840f, Pos("lev_btns").x);   // page 3 holds level 9
			Assert.True(On("prev_btn") && On("next_btn"));
			// Each level shows as many star images as its saved stars: hviezda03 for 3, hviezda02
			// for 2 or more, hviezda01 for 1 or more.
			Assert.True(On("lev001/hviezdy/hviezda03"));
			Assert.False(On("lev002/hviezdy/hviezda03"));
			Assert.True(On("lev002/hviezdy/hviezda02"));
			Assert.False(On("lev003/hviezdy/hviezda02"));
			Assert.True(On("lev003/hviezdy/hviezda01"));
			Assert.False(On("lev004/hviezdy/hviezda01"));
			// Levels up to the reached one are open. The next one shows its lock and no stars,
			// cannot be pressed, and leaves the cursor switch off.
			Assert.False(On("lev009/zamok"));
			Assert.True(Get<Button>("lev009").interactable);
			Assert.True(On("lev010/zamok"));
			Assert.False(On("lev010/hviezdy"));
			Assert.False(Get<Button>("lev010").interactable);
			Assert.False(Get<zmen_kurzor>("lev010").aktivovane);

			// Both the pointer event and the NextScreen message turn one page, and prev_btn hides
			// on the first page.
			PointerEvents.Send(Find("prev_btn"), "click");
			Assert.Equal(-1920f, Pos("lev_btns").x);
			PointerEvents.Send(Find("prev_btn"), "click");
			Assert.Equal(0f, Pos("lev_btns").x);
			Assert.False(On("prev_btn"));
			Do("send Canvas/levelky/levs NextScreen");
			Assert.Equal(-1920f, Pos("lev_btns").x);
			Assert.True(On("prev_btn"));

			Do(Cam + "back_btn_click", "run 2");
			Assert.Equal(1200f, Pos("Canvas/levelky").y);
			Assert.Equal(31f, Pos("play_btn").x);
			Assert.Empty(Engine.errors);
		}

		[Theory]
		[InlineData("send \"Main Camera\" lev_btn_click lev001")]
		[InlineData("key Space")]
		public void LevelButtonOrSpace_FadesOut_LoadingBarFills_ThenTheLevelStarts(string command)
		{
			// With no save the reached level is 1, so Space and the lev001 button lead to the same
			// level.
			Start();
			ToLevels();
			Do(command, "run 0.3");
			Assert.True(On("zakrytie"));
			// Out holds everything printed since the test began. Contains searches the whole log,
			// while EndsWith after scene checks only the name just printed.
			Assert.Contains("scena_po_medziscene: level001", Out);
			Do("run 0.3", "scene");
			Assert.EndsWith("_scene_medzi\n", Out);
			Do("run 0.3");
			Assert.True(Get<Image>("Canvas/bar").fillAmount > 0);
			Do("run 2", "scene");
			Assert.EndsWith("level001\n", Out);
			// hrana_levelka holds the level being played.
			Assert.Equal(1, _menu.hrana_levelka);
		}

		[Fact]
		public void LevelAbove20WithoutPremium_OpensOffer_RunningLivesTimer_OpensRestoreMenu()
		{
			Start();
			ToLevels();
			// Without premium, level 21 slides the offer to x 0 instead of loading.
			Do(Cam + "lev_btn_click lev021", "run 0.5");
			Assert.Equal(0f, Pos("premium_menu").x);
			Do("send restore_menu premium_menu_odid", "key T", "run 1", Cam + "back_btn_click", "run 1", Cam + "play_btn_click", "run 2");
			// level select still opens while the timer hides the hero button
			Assert.Equal(0f, Pos("Canvas/levelky").y);
			Assert.False(On("levelky/hero_btn"));
			Assert.StartsWith("RESTORE\n", Text("restore_btn/text"));
			// Even lev001 now opens restore_menu: the run stays in _menu and no next scene is
			// printed.
			Do(Cam + "lev_btn_click lev001", "run 1", "scene");
			Assert.Equal(0f, Pos("restore_menu").x);
			Assert.EndsWith("_menu\n", Out);
			Assert.DoesNotContain("scena_po_medziscene", Out);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void HeroChoice_ArrowsAndStarRule_LeavingSavesTypeOnEveryLimb()
		{
			Saved(9, Arr(40, 3, 3, 3, 3, 3, 3), Arr(40));   // 18 stars: type 2 (12) yes, type 3 (24) no
			Start();
			ToLevels();
			Do(Cam + "hero_btn_click", "run 2");
			Assert.Equal(0f, Pos("Canvas/hero_menu").y);
			// Type 1 is first, so only the right arrow shows, and it can be chosen.
			Assert.False(On("hero_menu/left_btn"));
			Assert.True(On("hero_menu/right_btn"));
			Assert.True(On("choose_btn"));
			// Type 2 needs 12 stars and 18 are saved, so it can be chosen. Type 3 needs 24, so
			// choose_btn hides and you_need shows.
			Do(Cam + "next_hero");
			Assert.True(On("hero_menu/left_btn"));
			Assert.True(On("choose_btn"));
			Assert.False(On("you_need"));
			Do(Cam + "next_hero");
			Assert.False(On("choose_btn"));
			Assert.True(On("you_need"));
			// Four more steps reach type 6, the last type, where the right arrow hides.
			Do(Cam + "next_hero", Cam + "next_hero", Cam + "next_hero", Cam + "next_hero");
			Assert.Equal(6, _menu.typ);
			Assert.False(On("hero_menu/right_btn"));
			Do(Cam + "prev_hero", Cam + "prev_hero", Cam + "prev_hero", Cam + "prev_hero");
			Do(Cam + "back_btn_hero_click", "run 1");
			// Leaving saves the shown type and sets every typ_skript limb of ragdoll_panko to its
			// _typ2 sprite.
			Assert.Equal(2, PlayerPrefs.GetInt("typ"));
			var limbs = Find("ragdoll_panko").GetComponentsInChildren<typ_skript>();
			// Assert.All passes on an empty array, so the limbs must be present first.
			Assert.NotEmpty(limbs);
			Assert.All(limbs, l => Assert.EndsWith("_typ2", l.GetComponent<SpriteRenderer>().sprite.name));
			Assert.Equal(0f, Pos("Canvas/levelky").y);
			Assert.Equal(1200f, Pos("Canvas/hero_menu").y);
			Do(Cam + "hero_btn_click", "run 2", Cam + "next_hero", Cam + "back_btn_hero_click", "run 1");   // back on the locked type 3
			// The locked type is not saved, and the limbs fetched earlier still show type 2.
			Assert.Equal(2, PlayerPrefs.GetInt("typ"));
			Assert.All(limbs, l => Assert.EndsWith("_typ2", l.GetComponent<SpriteRenderer>().sprite.name));
			Assert.Empty(Engine.errors);
		}

		[Theory]
		[InlineData(1, true, false)]
		[InlineData(2, false, true)]
		public void EscapeOrP_TogglesOptions_HowToShowsSavedControlTypesHelp(int typ, bool ovl1, bool ovl2)
		{
			// typ_ovladania is saved as 1 or 2 and picks which of ovl1 and ovl2 the how menu
			// shows.
			Saved(1, Arr(40), Arr(40), "typ_ovladania", typ);
			Start();
			Do("run 3", "key Escape", "run 1");
			Assert.Equal(0f, Pos("options_menu").x);
			Do("key P", "run 1");
			Assert.Equal(-1600f, Pos("options_menu").x);
			Do("key P", "run 1");
			Assert.Equal(0f, Pos("options_menu").x);
			Do(Cam + "how_menu_prid", "run 1");
			Assert.Equal(0f, Pos("how_menu").x);
			Assert.Equal(ovl1, On("how_menu/ovl1"));
			Assert.Equal(ovl2, On("how_menu/ovl2"));
			Do(Cam + "how_menu_odid", "run 1");
			Assert.Equal(-3200f, Pos("how_menu").x);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void SoundButtons_SwitchMixerAndImage_SaveChoice_NewStartAppliesIt()
		{
			Start();
			// Each prepni message toggles one button. Both start on, so one message each turns
			// both mixer values to -80 and shows the _off sprites.
			Do("run 1", "send music_btn prepni", "send sound_fx_btn prepni");
			Assert.Equal(-80f, Mixer("music_volume"));
			Assert.Equal(-80f, Mixer("sound_fx_volume"));
			Assert.Equal("music_btn_off", Get<Image>("music_btn").sprite.name);
			Assert.Equal("sound_fx_btn_off", Get<Image>("sound_fx_btn").sprite.name);
			Do("send music_btn prepni");
			Assert.Equal(0f, Mixer("music_volume"));
			Assert.Equal("music_btn_on", Get<Image>("music_btn").sprite.name);

			// The new start applies the saved choices: music on, effects off.
			Start();
			Do("run 1");
			Assert.Equal(0f, Mixer("music_volume"));
			Assert.Equal(-80f, Mixer("sound_fx_volume"));
			Assert.Equal("music_btn_on", Get<Image>("music_btn").sprite.name);
			Assert.Equal("sound_fx_btn_off", Get<Image>("sound_fx_btn").sprite.name);
			Do("send sound_fx_btn prepni");
			// Turning effects back on sets the mixer to -4, while the saved sound_fx_volume pref
			// holds 0.
			Assert.Equal(-4f, Mixer("sound_fx_volume"));
			Assert.Equal(0, PlayerPrefs.GetInt("sound_fx_volume"));
		}

		[Fact]
		public void CheatMenu_OpensOnFifthClick_UnlockAllOpensEveryLevel_DeleteWipesProgress()
		{
			Start();
			Do("run 3", Cam + "cheat_click", Cam + "cheat_click", Cam + "cheat_click", Cam + "cheat_click", "run 1");
			Assert.Equal(-1600f, Pos("cheat_menu").x);
			Do(Cam + "cheat_click", "run 1");
			Assert.Equal(0f, Pos("cheat_menu").x);
			// Unlocking all saves level 40 as reached and reloads the menu, which puts cheat_menu
			// back at -1600.
			Do(Cam + "unlock_all_levels", "run 0.1");
			Assert.Equal(-1600f, Pos("cheat_menu").x);   // the menu reloaded
			PlayerPrefs.Reload();
			Assert.Equal(40, PlayerPrefs.GetInt("levelka"));
			ToLevels();
			Assert.False(On("lev040/zamok"));
			Assert.True(Get<Button>("lev040").interactable);
			Assert.Equal(-17280f, Pos("lev_btns").x);
			// Deleting prints its message and empties the prefs; three seconds later the active
			// scene is chyba.
			Do(Cam + "delete_playerprefs", "prefs");
			Assert.Contains("mazem PlayerPrefs", Out);
			Assert.Empty(PlayerPrefs.All());
			Do("run 3");
			Assert.Equal("chyba", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		}

		[Fact]
		public void NewLevels_WithoutPremiumTurnsToLevel21AndOffers_WithPremiumOpensMoreGames()
		{
			Start();
			ToLevels();
			Do(Cam + "new_levels_click", "run 0.5");
			Assert.Equal(-9600f, Pos("lev_btns").x);   // page 6 holds level 21
			Assert.Equal(0f, Pos("premium_menu").x);
			Assert.Null(Application.lastOpenedURL);
			// After the purchase, the same button opens a URL instead of the offer.
			Buy();
			Do(Cam + "new_levels_click");
			Assert.Equal("http://studio.example", Application.lastOpenedURL);
		}

		[Fact]
		public void Exit_EndsTheRun()
		{
			Start();
			Do("run 1", Cam + "exituj");
			Assert.True(Application.isQuitting);
			Assert.Contains("exitujem\n[Application] quit", Out);
		}

		[Fact]
		public void Cursor_HandOverUnlockedLevelButton_NoneOverLocked()
		{
			Start();
			ToLevels();
			// With no save lev002 is locked, and entering it prints nothing. lev001 switches the
			// cursor to kurzor_ruka on enter and to none on exit.
			Do("pointer lev002 enter");
			Assert.DoesNotContain("[Cursor]", Out);
			Do("pointer lev001 enter", "pointer lev001 exit");
			Assert.EndsWith("[Cursor] kurzor_ruka\n[Cursor] none\n", Out);
		}

		[Fact]
		public void Facebook_OpensWebPageWithoutApp_StudioLinkReachesBrowserPlugin()
		{
			Start();
			Do("run 1", "send facebook_btn goto_facebook");
			Assert.StartsWith("https://www.facebook.com/", Application.lastOpenedURL);
			// web_btn reacts to pointer down and prints the link it passes on. The plugin's native
			// library is not found, which leaves exactly one DllNotFoundException.
			PointerEvents.Send(Find("web_btn"), "down");
			Assert.Contains("goto_link:   http://studio.example", Out);
			Assert.IsType<System.DllNotFoundException>(Assert.Single(Engine.errors));
		}
	}
}

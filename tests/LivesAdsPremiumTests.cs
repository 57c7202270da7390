// Lives that refill, ads and the premium purchase, played through the example's scenes and loop.
using System;
using System.IO;
using GoogleMobileAds.Api;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Covers lives, ads and purchases. xUnit builds a fresh instance per test, and the store's
	/// test state is reset in the constructor and again in Dispose, so settings such as TestPays or
	/// TestBoughtBefore do not carry over.
	/// </summary>
	public class LivesAdsPremiumTests : Play, IDisposable
	{
		public LivesAdsPremiumTests() { UnityPurchasing.TestResetStore(); }
		/// <summary>
		/// Resets the store first and then calls the inherited Dispose.
		/// </summary>
		void IDisposable.Dispose() { UnityPurchasing.TestResetStore(); Dispose(); }

		/// <summary>
		/// Epoch seconds as the game counts them. Saved times are written relative to it, e.g. Now
		/// + 65 for a timer with 65 s left.
		/// </summary>
		static int Now { get { return _menu.current_epoch_time(); } }
		static float X(string path) { return Find(path).transform.localPosition.x; }
		/// <summary>
		/// Uses the AudioSource's play count if there is one, otherwise the ParticleSystem's; any
		/// play counts.
		/// </summary>
		static bool Played(string path) { var a = Find(path).GetComponent<AudioSource>(); return (a != null ? a.playCount : Find(path).GetComponent<ParticleSystem>().playCount) > 0; }

		// the game as a player left it: a first run writes the defaults, then the saved values change
		void Saved(params (string key, int value)[] values)
		{
			Start();
			Do("run 0.3");
			// The values are saved before the test's own Start reloads the game, so they are what
			// that run reads.
			foreach (var (k, v) in values) PlayerPrefs.SetInt(k, v);
			PlayerPrefs.Save();
		}

		// from the menu through Play and Space into level001
		void ToLevel()
		{
			// The route takes about six seconds of game time. The check confirms level001 is
			// active before the test goes on.
			Do("run 1", "send \"Main Camera\" play_btn_click", "run 1", "key Space", "run 4");
			Assert.Equal("level001", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		}

		// ---- 1. the lives timer
		[Fact]
		public void TimerShowsRestoreInsteadOfHeroAndTTogglesIt()
		{
			Start();
			// T starts the timer, shown as RESTORE with 10:00 or 9:5x, which allows a few seconds
			// of drift.
			Do("run 1", "key T", "run 0.6");
			Assert.False(On("levelky/hero_btn"));
			Assert.True(On("levelky/restore_btn"));
			Assert.Matches(@"^RESTORE\n(10:00|9:5\d)$", Text("levelky/restore_btn/text"));
			Assert.Matches(@"^Lives restored in\n(10:00|9:5\d)\n\nWatch a video", Text("restore_menu/textik_time"));
			// Pressing T again ends the timer: the hero button returns and lives read 5.
			Do("key T", "run 0.6");
			Assert.True(On("levelky/hero_btn"));
			Assert.False(On("levelky/restore_btn"));
			Assert.StartsWith("Lives are restored!", Text("restore_menu/textik_time"));
			Assert.Equal("<sprite=3>5", Text("levelky/zivoty_txt"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void TimerPadsTheSeconds()
		{
			// With 65 s left, the label after one second is 1:03 to 1:05, with the seconds padded
			// to two digits.
			Saved(("zivoty", 0), ("restore_epoch_time", Now + 65));
			Start();
			Do("run 1");
			Assert.Matches(@"^RESTORE\n1:0[3-5]$", Text("levelky/restore_btn/text"));
			Assert.Equal("<sprite=3>0", Text("levelky/zivoty_txt"));
		}

		[Fact]
		public void NoLivesRefillInMenuOnceTheTimeHasPassed()
		{
			// A restore time already past refills to 5 on menu start, plays particles and a sound,
			// and saves 5.
			Saved(("zivoty", 0), ("restore_epoch_time", Now - 1));
			Start();
			Do("run 1");
			Assert.Equal("<sprite=3>5", Text("levelky/zivoty_txt"));
			Assert.True(Played("levelky/zivoty_txt/particles_zivoty"));
			Assert.True(Played("Canvas/gramec/positivewin"));
			Assert.Equal(5, PlayerPrefs.GetInt("zivoty"));
		}

		[Fact]
		public void LastLifeLostInLevelStartsTimerAndRefillsWhenItEnds()
		{
			// With one life, failing drops to 0 and starts a ten-minute timer. The restart stays
			// in level001 with the restore menu at x 0.
			Saved(("zivoty", 1));
			Start();
			ToLevel();
			Do("send \"Main Camera\" failed_prid", "run 3");
			Assert.Equal("<sprite=3>0", Text("Canvas/zivoty_txt"));
			Assert.Matches(@"^Lives restored in\n(10:00|9:5\d)", Text("restore_menu/textik_time"));
			Do("send \"Main Camera\" restart_btn_click", "run 0.5");
			Assert.Equal(0, X("Canvas_restore/restore_menu"));
			Assert.Equal("level001", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			// T ends the timer inside the level, which refills to 5 with particles.
			Do("key T", "run 3");
			Assert.StartsWith("Lives are restored!", Text("restore_menu/textik_time"));
			Assert.Equal("<sprite=3>5", Text("Canvas/zivoty_txt"));
			Assert.True(Played("Canvas/zivoty_txt/particles_zivoty"));
			Assert.Equal(5, PlayerPrefs.GetInt("zivoty"));
		}

		[Theory]
		[InlineData(0, true, true, false)]
		[InlineData(0, false, true, true)]
		[InlineData(3, true, false, false)]
		public void WatchButtonOnlyWithNoLivesAndNaWithoutVideo(int lives, bool video, bool watch, bool na)
		{
			Saved(("zivoty", lives), ("restore_epoch_time", Now + 600));
			Start();
			// Clearing rewarded_id before the first run leaves no video: video_na shows, but the
			// watch button stays for 0 lives, and with 3 lives neither shows.
			if (!video) admobdemo.rewarded_id = "";
			Do("run 1", "send restore_menu restore_menu_prid", "run 0.6");
			Assert.Equal(watch, On("restore_menu/watch_btn"));
			Assert.Equal(na, On("restore_menu/video_na"));
		}

		// ---- 2. refill after a long absence
		[Theory]
		[InlineData(700, 5)]
		[InlineData(500, 3)]
		public void QuitSavesTheTimeAndLongAbsenceRefills(int away, int lives)
		{
			Saved(("zivoty", 3));
			Start();
			// Runs the host straight off a one-command script. When it ends, the leaving time has
			// been saved within 2 s of Now.
			Example.Host.Run(new StringReader("run 1"));
			Assert.InRange(PlayerPrefs.GetInt("cas_epoch_odchodu"), Now - 2, Now);
			// Back-dating the leaving time by 700 s refills 3 lives to 5, while 500 s leaves 3.
			// Either way the key reads 0 afterwards.
			PlayerPrefs.SetInt("cas_epoch_odchodu", Now - away);
			PlayerPrefs.Save();
			Start();
			Do("run 1");
			Assert.Equal("<sprite=3>" + lives, Text("levelky/zivoty_txt"));
			Assert.Equal(lives, PlayerPrefs.GetInt("zivoty"));
			Assert.Equal(0, PlayerPrefs.GetInt("cas_epoch_odchodu"));
		}

		[Fact]
		public void PauseSavesTheTimeAndLongAbsenceRefillsInLevel()
		{
			Saved(("zivoty", 3));
			Start();
			ToLevel();
			// A pause ending saves no leaving time; a pause starting saves the current one.
			Do("send restore_menu OnApplicationPause false");
			Assert.False(PlayerPrefs.HasKey("cas_epoch_odchodu") && PlayerPrefs.GetInt("cas_epoch_odchodu") != 0);
			Do("send restore_menu OnApplicationPause true");
			Assert.InRange(PlayerPrefs.GetInt("cas_epoch_odchodu"), Now - 2, Now);
			// Back-dating by 601 s refills to 5 inside the level within 3 s.
			PlayerPrefs.SetInt("cas_epoch_odchodu", Now - 601);
			Do("run 3");
			Assert.Equal("<sprite=3>5", Text("Canvas/zivoty_txt"));
			Assert.Equal(5, PlayerPrefs.GetInt("zivoty"));
		}

		// ---- 3. the rewarded video
		[Fact]
		public void RewardedVideoEndsTimerAndRefills()
		{
			Saved(("zivoty", 0), ("restore_epoch_time", Now + 600));
			Start();
			// After the video, the timer ends, lives read 5 and restore_epoch_time is set to now.
			// The watch button hides and the next video is already loaded.
			Do("run 1", "send restore_menu restore_menu_prid", "send \"Main Camera\" watch_btn_click", "run 1.2");
			Assert.Contains("[Ads] rewarded video shown", Out);
			Assert.True(On("levelky/hero_btn"));
			Assert.False(On("levelky/restore_btn"));
			Assert.Equal("<sprite=3>5", Text("levelky/zivoty_txt"));
			Assert.InRange(PlayerPrefs.GetInt("restore_epoch_time"), Now - 2, Now);
			Assert.False(On("restore_menu/watch_btn"));
			Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
		}

		// ---- 4. interstitials
		[Theory]
		[InlineData(1, false, false)]
		[InlineData(2, false, true)]
		[InlineData(2, true, false)]
		public void InterstitialOnPlayPastLevelOneWithoutPremium(int level, bool premium, bool shown)
		{
			// levelka 1 shows no interstitial; 2 shows one unless no_ads is set.
			Saved(("levelka", level));
			if (premium) { PlayerPrefs.SetInt("no_ads", 1); PlayerPrefs.Save(); }
			Start();
			Do("run 1");
			Assert.False(On("Canvas_singleton/zakrytie_reklama"));
			// At 0.2 s the cover zakrytie_reklama is partly filled and no ad has shown yet. By 0.5
			// s the ad has shown and the cover is off.
			Do("send \"Main Camera\" play_btn_click", "run 0.2");
			Assert.Equal(shown, On("Canvas_singleton/zakrytie_reklama"));
			if (shown) Assert.InRange(Find("Canvas_singleton/zakrytie_reklama").GetComponent<UnityEngine.UI.Image>().fillAmount, 0.3f, 0.7f);
			Assert.DoesNotContain("[Ads] interstitial shown", Out);
			Do("run 0.3");
			Assert.Equal(shown, Out.Contains("[Ads] interstitial shown"));
			Assert.False(On("Canvas_singleton/zakrytie_reklama"));
			Assert.True(admobdemo.interstitial.IsLoaded());
			Do("send \"Main Camera\" back_btn_click", "run 1", "send \"Main Camera\" play_btn_click", "run 1");   // the next one after a close
			// Split yields one more piece than there are matches. Two shows mean a second Play
			// after back brings another ad.
			Assert.Equal(shown ? 2 : 0, Out.Split("[Ads] interstitial shown").Length - 1);
		}

		[Fact]
		public void InterstitialInWellDoneAndSceneStartRemovesBanner()
		{
			Start();
			ToLevel();
			// The banner is shown by hand. Well done plays an interstitial within 12 s, and
			// reaching _menu hides the banner.
			admobdemo.ukaz_banner();
			var banner = admobdemo.bannerView;
			Assert.True(banner.IsShowing);
			Do("send \"Main Camera\" zavolaj_well_done", "run 12");
			Assert.Contains("[Ads] interstitial shown", Out);
			Assert.False(On("Canvas_singleton/zakrytie_reklama"));
			Do("send \"Main Camera\" continue_btn_click", "run 4");
			Assert.Equal("_menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			Assert.False(banner.IsShowing);
		}

		// ---- 5. the premium purchase
		[Fact]
		public void BuyingAnswersUnpaidAndRestoringIsNotSupported()
		{
			Start();
			Do("run 1", "send restore_menu premium_menu_prid", "run 0.5");
			Assert.Equal(0, X("Canvas_restore/premium_menu"));
			// Without TestPays, ok fails with PaymentDeclined and restoring is unsupported. No
			// no_ads key appears, and lives and the button text stay as they were.
			Do("send restore_menu ok_btn_click", "run 1", "send moj_singleton RestorePurchases", "send moj_singleton nastav_no_ads2");
			Assert.Contains("OnInitialized: PASS", Out);
			Assert.Contains("OnPurchaseFailed: FAIL", Out);
			Assert.Contains("PaymentDeclined", Out);
			Assert.Contains("RestorePurchases FAIL. Not supported on this platform.", Out);
			Assert.False(PlayerPrefs.HasKey("no_ads"));
			Assert.Equal("<sprite=3>5", Text("levelky/zivoty_txt"));
			Assert.Equal("NEW LEVELS", Text("Canvas/more_btn/textik"));
		}

		[Fact]
		public void PaidPurchaseMakesPremiumInMenu()
		{
			Saved(("zivoty", 0), ("restore_epoch_time", Now + 600));
			Start();
			UnityPurchasing.TestPays = true;
			// With TestPays, ok buys: no_ads is 1, both menus move to x 2500, 5 lives are stored
			// but shown as a sprite, and the premium controls hide.
			Do("run 1", "send restore_menu premium_menu_prid", "run 0.5", "send restore_menu ok_btn_click", "run 1");
			Assert.Equal(1, PlayerPrefs.GetInt("no_ads"));
			Assert.Equal(2500, X("Canvas_restore/premium_menu"));
			Assert.Equal(2500, X("Canvas_restore/restore_menu"));
			Assert.Equal("<sprite=3><sprite=2>", Text("levelky/zivoty_txt"));
			Assert.Equal(5, PlayerPrefs.GetInt("zivoty"));
			Assert.True(On("levelky/hero_btn"));
			Assert.False(On("levelky/restore_btn"));
			Assert.False(On("levelky/premium_btn2"));
			Assert.False(On("levelky/new_levels"));
			Assert.False(On("lev021/premium_txt"));
			Assert.Equal("MORE GAMES", Text("Canvas/more_btn/textik"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void PaidPurchaseInLevelRefillsWithPremiumSign()
		{
			Saved(("zivoty", 2));
			Start();
			ToLevel();
			// A purchase in level001 refills 2 lives to 5 and shows the premium sign with
			// particles.
			UnityPurchasing.TestPays = true;
			Do("send restore_menu ok_btn_click", "run 4");
			Assert.Equal(5, PlayerPrefs.GetInt("zivoty"));
			Assert.Equal("<sprite=3><sprite=2>", Text("Canvas/zivoty_txt"));
			Assert.True(Played("Canvas/zivoty_txt/particles_zivoty"));
		}

		[Theory]
		[InlineData("premium user (no ads)", true)]
		[InlineData("no ads", false)]
		public void BoughtBeforeTurnsPremiumAtStart(string title, bool premium)
		{
			// Only a past purchase titled "premium user (no ads)" turns premium at start; the
			// title "no ads" does not.
			UnityPurchasing.TestBoughtBefore[Purchaser.kProductIDNonConsumable] = title;
			Start();
			Do("run 1");
			Assert.Equal(premium, PlayerPrefs.HasKey("no_ads"));
			Assert.Equal(premium ? "<sprite=3><sprite=2>" : "<sprite=3>5", Text("levelky/zivoty_txt"));
		}

		// ---- 6. premium everywhere
		[Fact]
		public void PremiumOpensHeroesAndLevelsAboveTwenty()
		{
			// typ 6 with no_ads gives the choose button and no you_need. lev021 moves the premium
			// menu off to 2500 and loads level021 after the intermediate scene.
			Saved(("typ", 6), ("no_ads", 1));
			Start();
			Do("run 1", "send \"Main Camera\" hero_btn_click", "run 0.5");
			Assert.True(On("hero_menu/choose_btn"));
			Assert.False(On("hero_menu/you_need"));
			Do("send \"Main Camera\" lev_btn_click lev021", "run 0.2");
			Assert.Equal(2500, X("Canvas_restore/premium_menu"));
			Do("run 1");
			Assert.Contains("scena_po_medziscene: level021", Out);
		}

		[Fact]
		public void PremiumFailingSpendsNoLife()
		{
			// With no_ads, failing leaves the 4 saved lives at 4.
			Saved(("zivoty", 4), ("no_ads", 1));
			Start();
			ToLevel();
			Do("send \"Main Camera\" failed_prid", "run 3");
			Assert.Equal(4, PlayerPrefs.GetInt("zivoty"));
			Assert.Equal("<sprite=3><sprite=2>", Text("Canvas/zivoty_txt"));
		}
	}
}

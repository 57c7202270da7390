// Scene _menu (title, options, how-to, the 40 level buttons, hero choice, cheats) and scene
// _scene_medzi (the loading bar between the menu and a level), laid out as _menu.cs, restore_menu_skript,
// Purchaser, ScrollSnapRect, prepni_button, player_prefs, Awesome2DCamera and preloader_skript look them up.
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

namespace Example
{
	public static partial class Scenes
	{
		static void Menu()
		{
			// ---- main camera: _menu runs the menu, Awesome2DCamera follows kancel02_target between the borders
			var cam = Kit.MainCamera(0, 3.4f);          // the size hero_menu_odid returns to
			cam.AddComponent<_menu>();
			var a2d = cam.AddComponent<Awesome2DCamera>();
			a2d.offset = new Vector3(-0.05f, 0, 0);     // the offset hero_menu_odid returns to
			a2d.rychlost_svengu = 1;
			cam.AddComponent<set_cursor>().kurzor_ruka = new Texture2D(32, 32) { name = "kurzor_ruka" };   // blank hand cursor

			Kit.Obj("kancel02_target").At(0, -0.5f);   // by the hero, who stands below the buttons (hero_menu zooms in on him)
			Kit.Obj("border_left").At(-15, 0);
			Kit.Obj("border_right").At(15, 0);

			// ---- Canvas
			((RectTransform)Kit.UI("Canvas").transform).sizeDelta = new Vector2(1920, 1080);

			// the menu's sounds, played by name through PlaySound
			Kit.UI("Canvas/gramec", typeof(PlaySound));
			foreach (var (name, loop) in new[] { ("xmelodia1", true), ("xmelodia4", true), ("svih3", false), ("vybuch_big", false), ("positivewin", false) })
			{
				var src = Kit.Add<AudioSource>("Canvas/gramec/" + name);
				src.clip = AudioClip.Create(name, (loop ? 60 : 1) * 44100, 1, 44100, false);   // blank: a minute of music, a second of effect
				src.loop = loop;
				src.playOnAwake = false;
			}

			// title and main buttons: they start off screen, menu_prid slides them in (x 431 → 31, title y 66 → -212)
			Kit.UI("Canvas/titulok", typeof(Image)).At(0, 66);
			MenuButton("Canvas/play_btn").At(431, 60);
			MenuButton("Canvas/more_btn").At(431, -40);
			Kit.AddUI<TextMeshProUGUI>("Canvas/more_btn/textik").text = "NEW LEVELS";
			MenuButton("Canvas/options_btn").At(431, -140);
			MenuButton("Canvas/how_btn").At(431, -240);
			MenuButton("Canvas/cheat_btn").At(-900, 480);      // cheat_click: the fifth click opens cheat_menu

			// options: off screen left until options_menu_prid; the sound toggles, facebook, exit
			var mixer = new AudioMixer("master", "music_volume", "sound_fx_volume");
			var prefs = Kit.AddUI<player_prefs>("Canvas/options_menu");
			prefs.masterMixer = mixer;
			Kit.UI("Canvas/options_menu").At(-1600, 0);
			Kit.UI("Canvas/options_menu/options_pozadie", typeof(Image));
			foreach (var name in new[] { "music_btn", "sound_fx_btn" })
			{
				var pb = MenuButton("Canvas/options_menu/" + name).AddComponent<prepni_button>();
				pb.myFirstImage = Sprite.Blank(name + "_on", new Vector2(1, 1));
				pb.mySecondImage = Sprite.Blank(name + "_off", new Vector2(1, 1));
				pb.masterMixer = mixer;
				pb.pp = prefs;
			}
			MenuButton("Canvas/options_menu/close_btn");                              // options_menu_odid on the camera
			MenuButton("Canvas/options_menu/facebook_btn").AddComponent<facebook_script>();
			MenuButton("Canvas/options_menu/web_btn").AddComponent<goto_link>().link = "http://studio.example";
			MenuButton("Canvas/options_menu/exit_btn");                               // exituj on the camera

			// how to play: one help picture per control type
			Kit.UI("Canvas/how_menu").At(-3200, 0);
			Kit.UI("Canvas/how_menu/how_pozadie", typeof(Image));
			Kit.UI("Canvas/how_menu/ovl1", typeof(Image));
			Kit.UI("Canvas/how_menu/ovl2", typeof(Image));
			MenuButton("Canvas/how_menu/close_btn");                                  // how_menu_odid on the camera

			// level select: above the screen until levelky_prid
			Kit.UI("Canvas/levelky").At(0, 1200);
			Kit.AddUI<TextMeshProUGUI>("Canvas/levelky/total_score").gameObject.At(-700, 420);
			Kit.AddUI<TextMeshProUGUI>("Canvas/levelky/total_stars").gameObject.At(0, 420);
			Kit.AddUI<TextMeshProUGUI>("Canvas/levelky/zivoty_txt").gameObject.At(700, 420);
			Kit.AddUI<ParticleSystem>("Canvas/levelky/zivoty_txt/particles_zivoty");
			MenuButton("Canvas/levelky/back_btn").At(-800, -420);                   // back_btn_click
			MenuButton("Canvas/levelky/hero_btn").At(800, -420);                    // hero_btn_click
			Kit.UI("Canvas/levelky/hero_btn/sipka01", typeof(Image));               // new hero unlocked
			MenuButton("Canvas/levelky/restore_btn").At(800, -420);                 // restore_menu_prid on restore_menu_skript
			Kit.AddUI<TextMeshProUGUI>("Canvas/levelky/restore_btn/text").text = "RESTORE";
			MenuButton("Canvas/levelky/premium_btn2").At(0, -420);                  // premium_menu_prid on restore_menu_skript
			MenuButton("Canvas/levelky/new_levels").At(400, -420);                  // new_levels_click
			var prev = MenuButton("Canvas/levelky/prev_btn").At(-860, 0);
			var next = MenuButton("Canvas/levelky/next_btn").At(860, 0);
			var snap = Kit.AddUI<ScrollSnapRect>("Canvas/levelky/levs");
			snap.prevButton = prev;
			snap.nextButton = next;
			// ten pages of four; each page sits one screen further right, ScrollSnapRect slides lev_btns under levs
			Kit.UI("Canvas/levelky/levs/lev_btns");
			for (int page = 1; page <= 10; page++)
			{
				Kit.UI("Canvas/levelky/levs/lev_btns/page" + page).At((page - 1) * 1920, 0);
				for (int i = 0; i < 4; i++)
				{
					int lev = (page - 1) * 4 + i + 1;
					string path = "Canvas/levelky/levs/lev_btns/page" + page + "/lev" + lev.ToString("000");
					MenuButton(path, typeof(zmen_kurzor)).At(-540 + i * 360, 0);   // lev_btn_click with itself
					Kit.UI(path + "/hviezdy");
					for (int h = 1; h <= 3; h++) Kit.UI(path + "/hviezdy/hviezda0" + h, typeof(Image)).At(-80 + (h - 1) * 80, -110);
					Kit.UI(path + "/zamok", typeof(Image));
				}
			}
			Kit.AddUI<TextMeshProUGUI>("Canvas/levelky/levs/lev_btns/page6/lev021/premium_txt").text = "PREMIUM";

			// hero choice: above the screen until hero_menu_prid
			Kit.UI("Canvas/hero_menu").At(0, 1200);
			MenuButton("Canvas/hero_menu/left_btn").At(-600, 0);                    // prev_hero
			MenuButton("Canvas/hero_menu/right_btn").At(600, 0);                    // next_hero
			MenuButton("Canvas/hero_menu/choose_btn").At(0, -420);                  // back_btn_hero_click
			var youNeed = Kit.AddUI<TextMeshProUGUI>("Canvas/hero_menu/you_need");  // instead of choose_btn while the hero is locked
			youNeed.text = "YOU NEED MORE <sprite=7>";
			youNeed.gameObject.At(0, -420);
			Kit.AddUI<TextMeshProUGUI>("Canvas/hero_menu/total_stars2").gameObject.At(0, 420);
			MenuButton("Canvas/hero_menu/back_btn").At(-800, -420);                 // back_btn_hero_click

			// cheats: off screen left until cheat_menu_prid
			Kit.UI("Canvas/cheat_menu").At(-1600, 0);
			MenuButton("Canvas/cheat_menu/unlock_btn");                             // unlock_all_levels
			MenuButton("Canvas/cheat_menu/delete_btn");                             // delete_playerprefs
			MenuButton("Canvas/cheat_menu/close_btn");                              // cheat_menu_odid

			Common();
			Hero(0, 0);
		}

		/// <summary>A UI button as the menu has them: an Image and a Button (its On Click is what `send` does).</summary>
		static GameObject MenuButton(string path, params System.Type[] more)
		{
			var g = Kit.UI(path, typeof(Image), typeof(Button));
			foreach (var t in more) if (g.GetComponent(t) == null) g.AddComponent(t);
			return g;
		}

		static void Medzi()
		{
			((RectTransform)Kit.UI("Canvas").transform).sizeDelta = new Vector2(1920, 1080);
			Kit.AddUI<Image>("Canvas/bar").fillAmount = 0;
			Kit.Obj("preloader", typeof(preloader_skript));
		}
	}
}

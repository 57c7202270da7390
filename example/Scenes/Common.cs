// The parts that _menu and every level both hold, as _menu, _game, restore_menu_skript, admobdemo and
// Purchaser look them up:
//   Canvas_zakrytie/zakrytie        the black cover that fades out at the start and in before a scene change
//   Canvas_restore
//     restore_menu                  restore_menu_skript (as _menu and _game find it); off screen right until restore_menu_prid: textik_time, watch_btn, video_na
//     premium_menu                  off screen right until premium_menu_prid: ok_btn buys the premium
//   moj_singleton                   singleton, Purchaser; admob with admobdemo
//   Canvas_singleton/zakrytie_reklama   the cover filled before an interstitial shows
// The options panel (options_menu, options_pozadie) is not here: the menu slides its own in and out and
// keeps it active, a level switches its off and on, and their buttons call different scripts.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	public static partial class Scenes
	{
		public static void Common()
		{
			// ---- the black cover: on at the start, _menu/_game fade it out and switch it off
			var cover = Kit.UI("Canvas_zakrytie");
			CommonStretch(cover);
			var zakrytie = Kit.AddUI<Image>("Canvas_zakrytie/zakrytie");
			zakrytie.color = new Color(0, 0, 0, 1);
			CommonStretch(zakrytie.gameObject);

			// ---- lives and premium: both panels wait off screen right (x 2500) until they are asked for
			CommonStretch(Kit.UI("Canvas_restore"));

			Kit.UI("Canvas_restore/restore_menu", typeof(Image), typeof(restore_menu_skript)).At(2500, 0);
			Kit.AddUI<TextMeshProUGUI>("Canvas_restore/restore_menu/textik_time").text = "Lives are restored!\n (now you can play\n the game)";
			CommonButton("Canvas_restore/restore_menu/watch_btn", "WATCH VIDEO").At(-250, -250);        // watch_btn_click on the camera
			var videoNa = Kit.AddUI<TextMeshProUGUI>("Canvas_restore/restore_menu/video_na");      // shown instead while no video is loaded
			videoNa.text = "video n/a";
			videoNa.gameObject.At(-250, -250).Off();
			CommonButton("Canvas_restore/restore_menu/premium_btn", "GO PREMIUM").At(250, -250);       // premium_menu_prid on restore_menu
			CommonButton("Canvas_restore/restore_menu/close_btn", "X").At(450, 300);                   // restore_menu_odid on restore_menu

			Kit.UI("Canvas_restore/premium_menu", typeof(Image)).At(2500, 0);
			Kit.AddUI<TextMeshProUGUI>("Canvas_restore/premium_menu/textik").text = "PREMIUM\nno ads, unlimited lives,\nlevels 21 - 40";
			CommonButton("Canvas_restore/premium_menu/ok_btn", "BUY").At(0, -250);                      // ok_btn_click on restore_menu
			CommonButton("Canvas_restore/premium_menu/restore_purchases_btn", "RESTORE PURCHASES").At(0, -380); // RestorePurchases on moj_singleton
			CommonButton("Canvas_restore/premium_menu/close_btn", "X").At(450, 300);                   // premium_menu_odid on restore_menu

			// ---- ads and billing
			Kit.Obj("moj_singleton", typeof(singleton), typeof(Purchaser));
			Kit.Obj("moj_singleton/admob", typeof(admobdemo));

			// the cover that fills before an interstitial; admobdemo switches it off at its start
			CommonStretch(Kit.UI("Canvas_singleton"));
			var reklama = Kit.AddUI<Image>("Canvas_singleton/zakrytie_reklama");
			reklama.color = new Color(0, 0, 0, 1);
			reklama.fillAmount = 0;
			CommonStretch(reklama.gameObject);
		}

		// a UI object that covers its parent (or the screen, at the root)
		static void CommonStretch(GameObject g)
		{
			var rt = (RectTransform)g.transform;
			if (rt.parent == null)
			{
				rt.sizeDelta = new Vector2(Screen.width, Screen.height);
				return;
			}
			rt.anchorMin = Vector2.zero;
			rt.anchorMax = new Vector2(1, 1);
			rt.sizeDelta = Vector2.zero;
			rt.anchoredPosition = Vector2.zero;
		}

		// a button with its label (the On Click is what `send` does)
		static GameObject CommonButton(string path, string label)
		{
			var g = Kit.UI(path, typeof(Image), typeof(Button));
			Kit.AddUI<TextMeshProUGUI>(path + "/textik").text = label;
			return g;
		}
	}
}

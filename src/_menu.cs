/*
 * Drives the main menu scene: it loads and saves progress through PlayerPrefs, slides the title,
 * level select, hero select, options, help and cheat panels in and out with LeanTween, and starts
 * the level scenes. Progress lives in static fields, so it outlasts scene reloads. Start finds the
 * UI objects, fades in the cover, and after 0.1 s starts loading "_scene_medzi" in the background
 * with activation held back. It then loads the save and shows either the menu or the level list.
 * Choosing a level stores the scene name and calls spusti_nacitanu_scenu, which fades the cover to
 * opaque and only then lets the held load activate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro; //pre meshpro
using UnityEngine.UI;
using System.Linq; // na concatenate arraye
using UnityEngine.SceneManagement;


public class _menu : MonoBehaviour {

	
	///////toto je static, aby sa nemenilo pri kazdej novej scene
	public static bool hra_ulozena = false;
	/// <summary>
	/// When true, Start opens the level list at once instead of the title menu, and levelky_prid
	/// skips its slide animation.
	/// </summary>
	public static bool ukaz_hned_levelky = false;
	public static float zmena_decibelov_sound_fx = -4.0f; //o kolko menit decibely podla pausy
	public static float zmena_decibelov_music = 0;
	public static int hrana_levelka = 0;
	public static int restore_epoch_time = 0;
	public static int zivoty = 9;
	public static int score = 0;
	public static int stars = 0;
	/// <summary>
	/// Number of unlocked levels: nastav_levelky unlocks button indices 0 to levelka-1, and
	/// space_btn_goto_level jumps to this level.
	/// </summary>
	public static int levelka = 1;
	/// <summary>
	/// Selected hero, kept between 1 and 6 by next_hero and prev_hero; hero N needs (N-1)*12 total
	/// stars unless "no_ads" is set.
	/// </summary>
	public static int typ = 1;
	[HideInInspector]
	public static string scena_po_medziscene;
	///////
	
	private PlaySound ps;
	private RectTransform tit1;
	private RectTransform play1;
	private RectTransform more1;
	private RectTransform options1;
	private RectTransform how1;
	private RectTransform zakrytie;
	private RectTransform levelky;
	private RectTransform hero_menu;
	private RectTransform options_menu;
	private RectTransform options_poz;
	private RectTransform how_menu;
	private RectTransform how_poz;
	
	private GameObject left_hero_btn;
	private GameObject right_hero_btn;
	
	
	
	/// <summary>
	/// Stagger step in seconds for the menu slide-in; menu_prid places the items at 0, 0.35, 0.7,
	/// 1.05 and 1.4 s.
	/// </summary>
	float pauza = 0.35f;
	
	private TextMeshProUGUI total_score_txt;
	private TextMeshProUGUI total_stars_txt;
    private TextMeshProUGUI total_stars2_txt;
    private TextMeshProUGUI zivoty_txt;
	
	/// <summary>
	/// Level buttons in hierarchy order, filled in Start; their index is the level index into
	/// pole_hviezdy and pole_score.
	/// </summary>
	private List<Transform> pole_lev_btns = new List<Transform>(); 
	/// <summary>
	/// Default 40 slots; nacitaj_hru replaces both arrays with the saved ones, which may have
	/// another length.
	/// </summary>
	public static int[] pole_hviezdy = new int[40];
	public static int[] pole_score = new int[40];
	public static int[] zivoty_max = new int[]{5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5,5};
	
	private GameObject panko;
	private move_controller_script mcs;


	
	
	//uklada hru netuo do playerprefs - static aby sa nelisilo scenou
	public static void uloz_hru(){
		PlayerPrefs.SetInt("restore_epoch_time", restore_epoch_time);
		PlayerPrefs.SetInt("zivoty", zivoty);
		PlayerPrefs.SetInt("levelka", levelka);
		PlayerPrefs.SetInt("typ", typ);
		PlayerPrefs.SetInt("typ_ovladania", _ovladanie.typ_ovladania);
		PlayerPrefsX.SetIntArray ("pole_hviezdy", pole_hviezdy);
		PlayerPrefsX.SetIntArray ("pole_score", pole_score);
		
		spocitaj_score();
		
		PlayerPrefs.Save();
		print("hra ulozena.............");
		
		hra_ulozena = true;
	}
	
	//nacita hru z playerprefs, kod je static aby sa nelisilos ake behy scene
	public static void nacitaj_hru(){
		restore_epoch_time = PlayerPrefs.GetInt("restore_epoch_time");
		zivoty = PlayerPrefs.GetInt("zivoty");
		levelka = PlayerPrefs.GetInt("levelka");
		typ = PlayerPrefs.GetInt("typ");
		if (! PlayerPrefs.HasKey("typ_ovladania")) {
			PlayerPrefs.SetInt("typ_ovladania", 2);
			PlayerPrefs.Save(); //nastavujem akcelerometer ako prednastaveny typ ovladania
		}
		
		//pridavam na koniec noveho lvla 1 zaznam do pola hviezdy, aby som nemusel mazat vsetky playerprefs i s alfou.highscore...
		int[] hlupost = new int[20]; //zero int array
		if (PlayerPrefsX.GetIntArray ("pole_hviezdy").Length < 30) {
			//doplnim pole o zaznamy novych dalsich lvlov
			int[] ar = PlayerPrefsX.GetIntArray ("pole_hviezdy").Concat(hlupost).ToArray();
			PlayerPrefsX.SetIntArray ("pole_hviezdy", ar);
			PlayerPrefs.Save();
		}
		//to iste pre pole_score
		if (PlayerPrefsX.GetIntArray ("pole_score").Length < 30) {
			//doplnim pole o zaznamy novych dalsich lvlov
			int[] ar = PlayerPrefsX.GetIntArray ("pole_score").Concat(hlupost).ToArray();
			PlayerPrefsX.SetIntArray ("pole_score", ar);
			PlayerPrefs.Save();	
		}
		// A player stuck at level 20 is moved to 21 only if slot 19 has stars or score and the
		// "no_ads" key exists.
		if (levelka == 20) {
			//ak mam premium a dvadsiaty lvl je hrany, odomknem dalsi lvl
			if (PlayerPrefsX.GetIntArray ("pole_hviezdy")[19] > 0 || PlayerPrefsX.GetIntArray ("pole_score")[19] > 0) {
				if (PlayerPrefs.HasKey("no_ads")) {
					levelka = 21;
				}
			}
		}
		
		
		// The arrays are read back after any padding, so the static copies have at least 30
		// entries.
		_ovladanie.typ_ovladania = PlayerPrefs.GetInt("typ_ovladania");
		pole_hviezdy = PlayerPrefsX.GetIntArray ("pole_hviezdy");
		pole_score = PlayerPrefsX.GetIntArray ("pole_score");
		spocitaj_score();
		
		print ("hra nacitana.............");
	}
	
	
	//spocita celkove score a celkovy pocet hviezd z pola lvlov
	public static void spocitaj_score(){
		score = 0;
		foreach (int skore in pole_score) {
			score += skore;
		}
		
		stars = 0;
		foreach (int hviezdy in pole_hviezdy) {
			stars += hviezdy;
		}
	}
	
	
	
	//---------------------------------
	//funkcie***********************
	
	
	public void prve_nacitanie(){
		// On a first run there is no "levelka" key, so lives are refilled and the default static
		// values are saved before being read back the same way as on later runs.
		if (! PlayerPrefs.HasKey("levelka")){
			_game.dopln_zivoty();
			uloz_hru();
			nacitaj_hru();
		} else {
			nacitaj_hru();
		}
	}
	
	
	//vymaze vsetky playerprefs aj s alfou.highscore neskor zavola startscenu OD NULLY
	public void delete_playerprefs () {
		// Wipes every key, including the ones other scripts store, then starts the cover fade to
		// the held scene.
		PlayerPrefs.DeleteAll();
		print ("!!!POZOR!!!!   - mazem PlayerPrefs");
		
		scena_po_medziscene = "chyba";
		spusti_nacitanu_scenu();
    }

    public void unlock_all_levels () {
		levelka = 40;
		print ("levelka = 40;");
        uloz_hru ();
        // Reloads the active scene so the menu rebuilds its buttons from levelka = 40.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name); //restartne scenu po nacitani
    }


    // -----------------------
    void Start () {


		hra_ulozena = false;

		GameObject gramec = GameObject.Find("Canvas/gramec");
		ps = gramec.GetComponent<PlaySound>();
		
		tit1 = GameObject.Find("titulok").GetComponent<RectTransform>();
		play1 = GameObject.Find("play_btn").GetComponent<RectTransform>();
		more1 = GameObject.Find("more_btn").GetComponent<RectTransform>();
		options1 = GameObject.Find("options_btn").GetComponent<RectTransform>();
		how1 = GameObject.Find("how_btn").GetComponent<RectTransform>();
        options_menu = GameObject.Find("options_menu").GetComponent<RectTransform>();
        options_poz = GameObject.Find("options_pozadie").GetComponent<RectTransform>();
        how_menu = GameObject.Find("how_menu").GetComponent<RectTransform>();
        how_poz = GameObject.Find("how_pozadie").GetComponent<RectTransform>();


        levelky = GameObject.Find("Canvas/levelky").GetComponent<RectTransform>();
		hero_menu = GameObject.Find("Canvas/hero_menu").GetComponent<RectTransform>();
		
		left_hero_btn = GameObject.Find("hero_menu/left_btn");
		right_hero_btn = GameObject.Find("hero_menu/right_btn");

		cheat_menu = GameObject.Find("Canvas/cheat_menu").GetComponent<RectTransform>();


		total_score_txt = GameObject.Find("levelky/total_score").GetComponent<TextMeshProUGUI>();
		total_stars_txt = GameObject.Find("levelky/total_stars").GetComponent<TextMeshProUGUI>();
        total_stars2_txt = GameObject.Find("hero_menu/total_stars2").GetComponent<TextMeshProUGUI>();
        zivoty_txt = GameObject.Find("levelky/zivoty_txt").GetComponent<TextMeshProUGUI>();
		
		panko = GameObject.Find("ragdoll_panko");
		mcs = panko.GetComponent<move_controller_script>();
		
		zakrytie = GameObject.Find("Canvas_zakrytie").transform.Find("zakrytie").GetComponent<RectTransform>();
		//tmavne
		zakrytie.gameObject.SetActive(true);
		// The cover is made opaque at once and then fades out over 2 s after a 0.2 s delay; it is
		// disabled at the end so it stops blocking clicks.
		LeanTween.alpha(zakrytie, 1, 0);
		//svetlejne
		LeanTween.alpha(zakrytie, 0, 2).setDelay(0.2f).setOnComplete(delegate() {
			zakrytie.gameObject.SetActive(false);
		});

		// Deferred by 0.1 s; the totals text is built only after prve_nacitanie has loaded them.
		LeanTween.delayedCall(0.1f,delegate(){
			
			// Starting the load here sets ao, which spusti_nacitanu_scenu needs before any level
			// can open.
			StartCoroutine(AsynchronousLoad("_scene_medzi"));
			
			prve_nacitanie();

			
			total_score_txt.text = "TOTAL SCORE\n"+score;
			total_stars_txt.text = "<sprite=7>"+stars;
            total_stars2_txt.text = "<sprite=7>" + stars;
            zivoty_txt.text = "<sprite=3>"+zivoty;
			

			if (!ukaz_hned_levelky) {
				menu_prid();
				// The music starts at pauza*4, when the title lands and the shake fires in
				// menu_prid.
				LeanTween.delayedCall(pauza*4, delegate(){
					ps.zahraj("xmelodia1");
				});
			} else {
				levelky_prid();
				ps.zahraj("xmelodia1");
			}

		});
		
		
		
		Transform[] potomkovia = GameObject.Find("levs/lev_btns").GetComponentsInChildren<RectTransform>();
		foreach (Transform potomok in potomkovia) {
			// Keeps children whose names start with "lev", but not the container "lev_btns"
			// itself, which also starts that way.
			if (potomok.name.IndexOf("lev") == 0 && potomok.name != "lev_btns") {
				pole_lev_btns.Add(potomok);
			}
		}
	}
	
	
	void Update () {
		
		//ESC, P
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.P)) {
			// Escape and P toggle the options panel; options_menu_prislo records whether it is
			// shown.
			if (! options_menu_prislo) { 
				//zapne a vypne options menu
				options_menu_prid();
			}
			else
			{
				options_menu_odid();
			}
		}
		
		
		// odskoci na lvl - testovacia funkcia
		if (Input.GetKeyDown(KeyCode.Space)) {
			// Space jumps to the latest unlocked level, but only while the level list is shown.
			if (levelky_ukazane) {
				space_btn_goto_level();
			}
		}

		
	}

		
	
	
	//--------------------------
	//---------panely-------------
	
	//MOJE MENU - nove
	
	public void menu_prid() {
		
		//tlacidlo NEW LEVELS / MORE GAMES
		TextMeshProUGUI morik = more1.transform.Find("textik").GetComponent<TextMeshProUGUI>();
		// Without "no_ads" the second button reads NEW LEVELS; new_levels_click uses the same key
		// to pick its action.
		if (! PlayerPrefs.HasKey("no_ads")) {
			morik.text = "NEW LEVELS";
		} else {
			morik.text = "MORE GAMES";
		}

		LeanTween.moveX(play1, 31f, pauza).setEase(LeanTweenType.easeInQuad).setDelay(0);
		LeanTween.moveX(more1, 31f, pauza).setEase(LeanTweenType.easeInQuad).setDelay(pauza*1);
		LeanTween.moveX(options1, 31f, pauza).setEase(LeanTweenType.easeInQuad).setDelay(pauza*2);
		LeanTween.moveX(how1, 31f, pauza).setEase(LeanTweenType.easeInQuad).setDelay(pauza*3);
		LeanTween.moveY(tit1, -212f, pauza).setEase(LeanTweenType.easeInQuad).setDelay(pauza*4);
		
		// Each sound is timed to match one button's slide; the fourth, longer effect goes with the
		// last button.
		LeanTween.delayedCall(pauza*0.1f,rachot);
		LeanTween.delayedCall(pauza*1,rachot);
		LeanTween.delayedCall(pauza*2,rachot);
		LeanTween.delayedCall(pauza*3,rachot2);
		
		LeanTween.delayedCall(pauza*4,delegate(){
			zemetrasenie(0.4f, 0.12f);
		});
		
	}
	
	public void menu_odid() {
		// Same order as menu_prid but faster; the music switch at 0.6 s comes after the last item
		// leaves.
		float rychlost = 0.15f;
		LeanTween.moveX(play1, 431f, rychlost).setEase(LeanTweenType.easeInQuad).setDelay(0);
		LeanTween.moveX(more1, 431f, rychlost).setEase(LeanTweenType.easeInQuad).setDelay(rychlost*1);
		LeanTween.moveX(options1, 431f, rychlost).setEase(LeanTweenType.easeInQuad).setDelay(rychlost*2);
		LeanTween.moveX(how1, 431f, rychlost).setEase(LeanTweenType.easeInQuad).setDelay(rychlost*3);
		LeanTween.moveY(tit1, 66f, rychlost).setEase(LeanTweenType.easeInQuad).setDelay(rychlost*4);
		LeanTween.delayedCall(rychlost*4, delegate(){
			///zmenim zvuk
			ps.zastav("xmelodia1");
			if (! ps.is_playing("xmelodia4")) {
				ps.zahraj("xmelodia4");
			}
		});
	}
	
	
	public void options_menu_prid() {
		
		// The help panel is pushed away first, so the two panels never overlap.
		how_menu_odid();
		
		RectTransform restore_menu = GameObject.Find("Canvas_restore/restore_menu").GetComponent<RectTransform>();
		RectTransform premium_menu = GameObject.Find("Canvas_restore/premium_menu").GetComponent<RectTransform>();
		// The restore and premium panels are moved off screen instantly at x 2500 so options show
		// on top.
		if (restore_menu !=null)  { LeanTween.moveX(restore_menu, 2500f, 0); }
		if (premium_menu !=null)  { LeanTween.moveX(premium_menu, 2500f, 0); }		
		
		
        options_menu_prislo = true;
		
		// The backdrop alpha is reset to 0 and fades to 0.5 after 0.4 s, while the panel slides
		// in.
		LeanTween.alpha(options_poz, 0f, 0);
		LeanTween.alpha(options_poz, 0.5f, 0.5f).setDelay(0.4f);
		LeanTween.moveX(options_menu, 0f, 0.5f).setEase(LeanTweenType.linear).setDelay(0);

	}
	
	
	public void options_menu_odid() {
		options_menu_prislo = false;
		LeanTween.moveX(options_menu, -1600f, 0.5f).setEase(LeanTweenType.easeInQuad).setDelay(0);
	}


	public void how_menu_prid() {
		GameObject ovl1 = how_menu.transform.Find("ovl1").gameObject;
		GameObject ovl2 = how_menu.transform.Find("ovl2").gameObject;
		ovl1.SetActive(false);
		ovl2.SetActive(false);

		// Only control types 1 and 2 have a help picture; any other value leaves both hidden.
		var type = _ovladanie.typ_ovladania;
		if (type == 1) {
			ovl1.SetActive(true);
		}
        if (type == 2) {
            ovl2.SetActive(true);
        }

        LeanTween.alpha(how_poz, 0f, 0);
        LeanTween.alpha(how_poz, 0.5f, 0.5f).setDelay(0.4f);
        LeanTween.moveX(how_menu, 0f, 0.5f).setEase(LeanTweenType.linear).setDelay(0);
    }


	private bool options_menu_prislo = false;
	private bool levelky_ukazane = false;
	
	
	public void how_menu_odid() {
		LeanTween.moveX(how_menu, -3200f, 0.5f).setEase(LeanTweenType.easeInQuad).setDelay(0);
	}
	
	
	//v lvlsel scene sa vola my
	public void levelky_prid() {
		// The flag is set before the buttons are rebuilt; Update reads it for the Space shortcut.
		levelky_ukazane = true;
		nastav_levelky();
		nastav_sipky_hero();
		
		if (! ukaz_hned_levelky) {
			LeanTween.moveY(levelky, 0, 0.5f).setEase(LeanTweenType.easeInQuad).setDelay(0);
		} else {
			LeanTween.moveY(levelky, 0, 0f);
		}
		
	}
	
	
	public void levelky_odid() {
		levelky_ukazane = false;
		LeanTween.moveY(levelky, 1200f, 0.5f).setEase(LeanTweenType.easeInQuad).setDelay(0);
	}
	
	public void hero_menu_prid() {
		// The flag is cleared before nastav_sipky_hero, so the new-hero arrow on the level screen
		// is hidden.
		well_done_skript.novy_hero_odomknuty = false; //kod je v RESTORE_MENU objekte
		nastav_sipky_hero();
		// Zooms the camera in to size 1.9 and centres its offset over 2 s; hero_menu_odid tweens
		// them back to 3.4 and -0.05.
		LeanTween.value(this.gameObject, Camera.main.orthographicSize, 1.9f, 2f).setEase(LeanTweenType.easeOutQuad).setOnUpdate((float val) => { Camera.main.orthographicSize = val; });
		LeanTween.value(this.gameObject, Camera.main.GetComponent<Awesome2DCamera>().offset.x, 0f, 2f).setEase(LeanTweenType.easeOutQuad).setOnUpdate((float val) => { Camera.main.GetComponent<Awesome2DCamera>().offset.x = val; });
		LeanTween.moveY(hero_menu, 0, 0f).setEase(LeanTweenType.easeInQuad).setDelay(0);
	}
	
	
	public void hero_menu_odid() {
		LeanTween.value(this.gameObject, Camera.main.orthographicSize, 3.4f, 1.6f).setOnUpdate((float val) => { Camera.main.orthographicSize = val; });
		LeanTween.value(this.gameObject, Camera.main.GetComponent<Awesome2DCamera>().offset.x, -0.05f, 2f).setOnUpdate((float val) => { Camera.main.GetComponent<Awesome2DCamera>().offset.x = val; });
		LeanTween.moveY(hero_menu, 1200f, 0f).setEase(LeanTweenType.easeInQuad).setDelay(0);
	}
	
	
	public void play_btn_click() {
		// Ads are skipped while only the first level is unlocked.
		if (levelka > 1) {
			//ukaz INTERSTITIAL REKLAMU
			admobdemo.ukaz_reklamu();
		}
		menu_odid();
		// 0.8 s lets menu_odid's staggered exit, done by 0.6 s plus 0.15 s travel, finish before
		// the level list falls in.
		LeanTween.delayedCall(0.8f, delegate(){
			levelky_prid();
		});
	}
	
	public void back_btn_click() {
		levelky_odid();
		menu_prid();
	}
	
	public void hero_btn_click() {
		levelky_odid();
		hero_menu_prid();
	}
	
	public void back_btn_hero_click() {
		hero_menu_odid();
		// The delay lets the camera start zooming out before the level list returns.
		LeanTween.delayedCall(0.5f, delegate(){
			levelky_prid();
		});
		
		// Totals are recomputed before saving and redrawing the hero unlock state; a hero still
		// locked (as nastav_hviezdy_hero shows it) gives way to the one saved before.
		spocitaj_score(); //aby sa nenapocital novy typ ktory neni odomknuty
		// With typ 4 and 30 stars, 30 < 36, so the saved hero is restored before saving.
		if (stars < (typ - 1) * 12 && ! PlayerPrefs.HasKey("no_ads")) {
			typ = PlayerPrefs.GetInt("typ");
		}
		move_controller_script.nastav_typ();
		nastav_sipky_hero();
		uloz_hru();
	}
	
	public void next_hero() {
		// nastav_typ is called only when typ changes; the arrows are refreshed either way.
		if (typ < 6) {
			typ++;
			move_controller_script.nastav_typ();
		}
		nastav_sipky_hero();
	}
	
	public void prev_hero() {
		if (typ > 1) {
			typ--;
			move_controller_script.nastav_typ();
		}
		nastav_sipky_hero();
	}
	
	private void nastav_sipky_hero(){
		// The left arrow hides at hero 1 and the right at hero 6, marking the range limits.
		if (typ == 1) {
			left_hero_btn.SetActive(false);
		} else {
			left_hero_btn.SetActive(true);
		}
		if (typ == 6) {
	        right_hero_btn.SetActive(false);
        }
        else {
            right_hero_btn.SetActive(true);
        }
        nastav_hviezdy_hero();
    }
	
	
	public static void nastav_hviezdy_hero() {
		Transform ch_btn = GameObject.Find("Canvas/hero_menu").transform.Find("choose_btn");
		Transform you_need = GameObject.Find("Canvas/hero_menu").transform.Find("you_need");
		Transform sipka1 = GameObject.Find("Canvas/levelky").transform.Find("hero_btn/sipka01");

		// The second check below sets the same two objects again, so its result is the one that
		// stays visible.
		if (typ == 1 || PlayerPrefs.HasKey("no_ads")) {
			//pokial je prvy alebo pokial je premium, tak sa da zvolit
			ch_btn.gameObject.SetActive(true);
			you_need.gameObject.SetActive(false);
		} else {
			ch_btn.gameObject.SetActive(false);
			you_need.gameObject.SetActive(true);
		}


		// Hero 1 needs (1-1)*12 = 0 stars and passes whenever the total is not negative.
		if (stars >= (typ - 1) * 12 || PlayerPrefs.HasKey("no_ads")) {
			// typ2 ma 12, typ3 ma 24, typ4 ma 36, typ5 ma 48, typ6 ma 60 hviezdicky
			ch_btn.gameObject.SetActive(true);
			you_need.gameObject.SetActive(false);
		
		} else {
			ch_btn.gameObject.SetActive(false);
			you_need.gameObject.SetActive(true);
		}
		
		
		if (well_done_skript.novy_hero_odomknuty) {
			sipka1.gameObject.SetActive(true);
		} else {
			sipka1.gameObject.SetActive(false);
		}
	}
	
	
	public void lev_btn_click(GameObject go) {

		// While the lives timer still runs, any level click opens the restore panel instead.
		if (restore_deltatime() > 0) {
			//utla restore menu
			GameObject.Find("Canvas_restore/restore_menu").GetComponent<restore_menu_skript>().restore_menu_prid();
			return;
		}
		
		// Reads three characters after the "lev" prefix; "lev021" gives 21, and a name without
		// them throws.
		int slecho = Int32.Parse(go.name.Substring(3,3)); //pocet znakov
		
		// Levels above 20 need the "no_ads" key; 21 opens the premium panel.
		if (! PlayerPrefs.HasKey("no_ads") && slecho > 20) {
			//0 az 20 je ZDARMA, viac je PREMIUM
			GameObject.Find("Canvas_restore/restore_menu").GetComponent<restore_menu_skript>().premium_menu_prid();
			return;
		}
		
		hrana_levelka = slecho;
		print("kliknuty_button: " + slecho);

		//nastav scenu
		scena_po_medziscene = "level" + go.name.Substring(3,3);
		print("scena_po_medziscene: " + scena_po_medziscene);
		spusti_nacitanu_scenu();
		
	}
	
	public void space_btn_goto_level() {
		hrana_levelka = levelka; 
		
		string stringik = levelka.ToString();
		// Left-pads with zeros to three digits, e.g. levelka 7 gives "007".
		while (stringik.Length < 3) {
			stringik = "0" + stringik;
		}
		
		scena_po_medziscene = "level" + stringik;
		print("scena_po_medziscene: " + scena_po_medziscene);
		
		spusti_nacitanu_scenu();
	}
	
	
	public void nastav_levelky(){
		
		
		

		
		if (PlayerPrefs.HasKey("no_ads")) {
			//vypne tlacidlo premium a levelin new levels
			GameObject.Find("Canvas/levelky").transform.Find("premium_btn2").gameObject.SetActive(false);
			GameObject.Find("Canvas/levelky").transform.Find("new_levels").gameObject.SetActive(false);
			//vipne text na dvadsaty lvl premium
			GameObject.Find("Canvas/levelky/levs/lev_btns/page6/lev021").transform.Find("premium_txt").gameObject.SetActive(false);
		}
		
		
		//nastav scroll snap na stranu s aktualnou levelkou
		ScrollSnapRect sesna = GameObject.Find("Canvas/levelky/levs").GetComponent<ScrollSnapRect>();
		// The division is integer first: levelka 5 gives 4/4 = 1, page 1; levelka 8 gives 7/4 = 1,
		// also page 1.
		int nova_stana = Mathf.CeilToInt((levelka-1)/4);
		sesna.SetPage(nova_stana);
		sesna.nastav_sipky();
		
		int loop = 0;
		foreach (Transform potomok in pole_lev_btns) {
			
			// With levelka 3, indices 0 to 2 are unlocked and index 3 onward stays locked with no
			// stars.
			if (loop > levelka-1) {
				//deaktivuj tlacidlo a hviezdy, je dost ze sa nevykresli
				potomok.Find("hviezdy").gameObject.SetActive(false);
				potomok.GetComponent<Button>().interactable = false;
				potomok.GetComponent<zmen_kurzor>().aktivovane = false;
				
			} else {
				//vypni zamoky na odomknutej urovni
				potomok.Find("zamok").gameObject.SetActive(false);
				
				//daj hviezdy podla hodnot v poliach
				if (pole_hviezdy[loop] < 3) {
					potomok.Find("hviezdy/hviezda03").gameObject.SetActive(false);
				}
				if (pole_hviezdy[loop] < 2) {
					potomok.Find("hviezdy/hviezda02").gameObject.SetActive(false);
				}
				if (pole_hviezdy[loop] < 1) {
					potomok.Find("hviezdy/hviezda01").gameObject.SetActive(false);
				}
				
			}
			loop++;
		}

	} // end nastav_levelky()
	
	
	private void nastav_stranu_podla_levelky(int lev) {
		ScrollSnapRect sesna = GameObject.Find("Canvas/levelky/levs").GetComponent<ScrollSnapRect>();
		int nova_stana = Mathf.CeilToInt((lev-1)/4);
		sesna.SetPage(nova_stana);
		sesna.nastav_sipky();
	}

	public void new_levels_click () {
		//stlacil na new levels
		if (! PlayerPrefs.HasKey("no_ads")) {
			// Scrolls to the page of level 21, then opens the premium panel 0.1 s later.
			nastav_stranu_podla_levelky(21);

			LeanTween.delayedCall(0.1f, delegate() {
				GameObject.Find("Canvas_restore/restore_menu").GetComponent<restore_menu_skript>().premium_menu_prid();
			});
			
		} else {
			more_games.more_click();
		}
	}
	

	
	/////////////////funkcie ak je treba////////////////////////////////
	
	
	
	
	private void rachot(){
		ps.zahraj_shot("svih3");
	}
	
	private void rachot2(){
		ps.zahraj_shot("vybuch_big");
	}
	
	
	//100% shakes
	public static void zemetrasenie(float trvanie, float sila) {
		//zemetrasenie
        Awesome2DCamera ac = Camera.main.GetComponent<Awesome2DCamera>();
        ac.shakeDuration = trvanie;
        ac.shakeAmount = sila;
    }
	
	
	IEnumerator AsynchronousLoad (string scene) {
		// Waiting one frame lets Start finish before the load begins.
		yield return null;

		ao = SceneManager.LoadSceneAsync(scene);
		// Activation stays held back, so the load does not reach isDone until
		// spusti_nacitanu_scenu allows it.
		ao.allowSceneActivation = false;

		// When done loading
		while (! ao.isDone) {
			yield return null;
		}
	}
	private AsyncOperation ao;

	public void spusti_nacitanu_scenu() {
		// The cover is made clear and enabled, then faded to opaque over 0.5 s; the held scene
		// activates only after it fully covers the screen.
		LeanTween.alpha(zakrytie, 0, 0);
		zakrytie.gameObject.SetActive(true);
		LeanTween.alpha(zakrytie, 1, 0.5f).setOnComplete(delegate() {
			ao.allowSceneActivation = true;
		});
	}
	
	
	
	public void cheat_click() {
        cheat_clicked++;
		// The counter never resets, so the fifth click and every later one open the cheat panel.
		if (cheat_clicked > 4) {
			cheat_menu_prid();
		}
	}
	
	private int cheat_clicked = 0;
	private RectTransform cheat_menu;
	
	public void cheat_menu_prid(){
		LeanTween.moveX(cheat_menu, 0, 0.5f).setEase(LeanTweenType.linear).setDelay(0);
	}
	
	public void cheat_menu_odid(){
		LeanTween.moveX(cheat_menu, -1600, 0.5f).setEase(LeanTweenType.easeInQuad).setDelay(0);
	}
	
	public void exituj(){
		exituj2();
	}
	
    public static void exituj2() {
		print("exitujem");
        Application.Quit();
    }

	
	//aktualny epoch time
	public static int current_epoch_time() {
		// Seconds since the Unix epoch in UTC, cast to int.
		DateTime epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
		int odmocina_currentepochtime = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;
		return odmocina_currentepochtime;
	}
	
	//casovac v sekundach do doplnenia zivota.  int = epochtime ktory bol ulozeny
	public static int restore_deltatime() {

		// Seconds until lives refill; a stored time 120 s ahead gives 120, and a past time is
		// clamped to 0.
		int delta_odmocina = restore_epoch_time - current_epoch_time(); //sekund
		if (delta_odmocina < 0) {
			delta_odmocina = 0;
		}
		
		return delta_odmocina; //prituje do time_remaining - do countdownu
	}
	
	
	
	public void watch_btn_click(){
		watch_btn_click_static();
	}

	//nove - zjednodusene
	public static void watch_btn_click_static(){
		// Rewarded ads are requested only when the admob object exists under moj_singleton.
		if (GameObject.Find("moj_singleton/admob") != null) {
			GameObject.Find("moj_singleton/admob").GetComponent<admobdemo>().ukaz_rewarded();
		}
	}
	
	
	

	
	
}//end menuguy

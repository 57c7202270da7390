/*
 * Drives the lives-restore and premium panels on the canvas. Start caches UI references by scene
 * path and schedules ad loads. Update, throttled to every half second, refreshes the countdown
 * text and refills lives once the countdown in _menu runs out. Pausing or quitting writes the exit
 * epoch time to PlayerPrefs, and the next throttled check compares it against pridavok_v_sekundach
 * to flag a refill after a long absence. A stored no_ads key short-circuits all of this. Buttons
 * slide the panels between x=0 and x=2500 and start the no-ads purchase through Purchaser.
 */
using UnityEngine;

// skript je na canvase

public class restore_menu_skript : MonoBehaviour
{
    // je v menu a dostal som sa do kola a nemam elza nastav
    public static bool dopln_lives_po_dlhom_odchode;

    /// <summary>
    /// Serves two roles: the absence in seconds after which lives are refilled on return, and the
    /// countdown added in nastav_restore_epoch_time once the previous one has expired.
    /// </summary>
    public static int pridavok_v_sekundach = 600;

    /// <summary>
    /// Like the long-absence flag, this is consumed by the throttled Update only after the
    /// countdown reaches zero, and it is cleared there before the refill.
    /// </summary>
    [HideInInspector] public static bool dopln_lives_po_rewarded;

    /// <summary>
    /// Accumulates Time.deltaTime so the body of Update runs about twice a second rather than every
    /// frame.
    /// </summary>
    private float timerko;

    private RectTransform restore_menu;
    private RectTransform premium_menu;
    //
    private GameObject hero_btn;
    private GameObject restore_btn;
    private TMPro.TextMeshProUGUI restore_btn_txt;
    private TMPro.TextMeshProUGUI restore_menu_txt;
    private TMPro.TextMeshProUGUI zivoty_txt;

    //
    private GameObject watch_btn;
    private GameObject video_na;

    private _game game;

    private bool restore_menu_ukazane;


    void Start()
    {
        game = Camera.main.GetComponent<_game>();

        restore_menu = GameObject.Find("Canvas_restore/restore_menu").GetComponent<RectTransform>();
        restore_menu_txt = restore_menu.Find("textik_time").GetComponent<TMPro.TextMeshProUGUI>();
        watch_btn = GameObject.Find("Canvas_restore/restore_menu").transform.Find("watch_btn").gameObject;
        video_na = GameObject.Find("Canvas_restore/restore_menu").transform.Find("video_na").gameObject;
        premium_menu = GameObject.Find("Canvas_restore/premium_menu").GetComponent<RectTransform>();

        // hero_btn, restore_btn and restore_btn_txt are looked up only when a levelky object
        // exists, yet the _menu branch of Update dereferences them.
        if (GameObject.Find("levelky") != null)
        {
            hero_btn = GameObject.Find("levelky/hero_btn");
            restore_btn = GameObject.Find("levelky/restore_btn");
            restore_btn_txt = GameObject.Find("levelky/restore_btn/text").GetComponent<TMPro.TextMeshProUGUI>();
        }

        // zivoty_txt comes from levelky in the _menu scene and from Canvas in scenes whose name
        // contains lev; the no_ads branch of Update writes to it.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "_menu") { zivoty_txt = GameObject.Find("levelky/zivoty_txt").GetComponent<TMPro.TextMeshProUGUI>(); }
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.IndexOf("lev") > -1) { zivoty_txt = GameObject.Find("Canvas/zivoty_txt").GetComponent<TMPro.TextMeshProUGUI>(); }

        // With at most one life left, a rewarded video load is scheduled half a second later.
        if (_menu.zivoty<=1)   
        {
            LeanTween.delayedCall(0.5f, () => {
                admobdemo.nacitaj_rewarded();
            });
        }

        LeanTween.delayedCall(1.5f, () => {     // nacitasj uvodnu reklamu
            admobdemo.nacitaj_reklamu();
        });
    }

    // pri watch ad btn
    public void restore_menu_prid()
    {
        // Refreshes the watch button and no-video overlay before the panel slides in from x=2500
        // to x=0 over 0.1 s.
        nastav_video_na();
        restore_menu_ukazane = true;

        admobdemo.nacitaj_rewarded();   // nacitaj znova

        LeanTween.moveX(restore_menu, 0, 0.1f);
    }

    public void restore_menu_odid()
    {
        restore_menu_ukazane = false;

        LeanTween.moveX(restore_menu, 2500, 0.1f);
    }


    public void premium_menu_prid()
    {
        LeanTween.moveX(premium_menu, 0, 0.1f);
    }
    public void premium_menu_odid()
    {
        LeanTween.moveX(premium_menu, 2500, 0.1f);
    }

    public void ok_btn_click()
    {
        // A successful purchase ends in Purchaser.nastav_no_ads, which stores the no_ads key that
        // the next throttled Update picks up.
        Purchaser.BuyNonConsumable();
    }


    void Update()
    {
        timerko = timerko + Time.deltaTime;
        if (timerko > 0.5f)
        {
            timerko = 0;

            nastav_video_na();

            // Once no_ads is stored, the lives text shows the premium sprites and the rest of the
            // tick is skipped, so neither the absence check nor the countdown runs.
            if (PlayerPrefs.HasKey("no_ads"))    // je kupeny produkt
            {
                zivoty_txt.text = "<sprite=3><sprite=2>";
                if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "_menu") { restore_btn.SetActive(false); }
                
                return;
            }

            // The leave time is reset to 0 in both branches, so each recorded exit is evaluated
            // once, and 0 means no pending exit. Example: leaving at epoch 1000 and checking at
            // 1700 gives 700 > 600, so with lives below the maximum the refill flag is set.
            if (PlayerPrefs.HasKey("cas_epoch_odchodu") && PlayerPrefs.GetInt("cas_epoch_odchodu") != 0)   // init 0, koli prvej inst, inak sa doplni keby je 0
            {
                // zivoty_max is indexed by levelka - 1, so levelka must be at least 1 here.
                if (!(_menu.zivoty >= _menu.zivoty_max[_menu.levelka - 1]) && _menu.current_epoch_time() - PlayerPrefs.GetInt("cas_epoch_odchodu") > pridavok_v_sekundach)
                {
                    PlayerPrefs.SetInt("cas_epoch_odchodu", 0);
                    PlayerPrefs.Save();
                    singleton.log("dopln_lives_po_dlhom_odchode=true;");
                    dopln_lives_po_dlhom_odchode = true;
                }
                else
                {
                    PlayerPrefs.SetInt("cas_epoch_odchodu", 0);
                    PlayerPrefs.Save();
                }
            }

            //zapnute
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "_menu")
            {
                if (_menu.restore_deltatime() > 0)  //dakedy napr 300 sekund, pri 300teda nehladaj != 0 lebo sa caka  // neopusti menu
                {
                    hero_btn.SetActive(false);
                    restore_btn.SetActive(true);

                    // With integer values, 125 remaining seconds formats as 2:05, because the
                    // seconds part is padded to two digits.
                    string mins_n_secs = string.Format("{0}:{1:00}", _menu.restore_deltatime() / 60, _menu.restore_deltatime() % 60);
                    restore_btn_txt.text = "RESTORE\n" + mins_n_secs;

                    restore_menu_txt.text = "Lives restored in\n" + mins_n_secs + "\n\nWatch a video or go premium \nto restore lives now!";
                }
                else
                {   // vyprsal cas
                    hero_btn.SetActive(true);
                    restore_btn.SetActive(false);
                    restore_menu_txt.text = "Lives are restored!\n (now you can play\n the game)";

                    // The flags are cleared before refilling so the same grant does not refill
                    // again on the next tick.
                    if (_menu.zivoty == 0 || dopln_lives_po_dlhom_odchode || dopln_lives_po_rewarded)  // vyprseny elzak a vyjdem preto nazad
                    {
                        dopln_lives_po_dlhom_odchode = false;
                        dopln_lives_po_rewarded = false;
                        _game.dopln_zivoty();                     
                        GameObject.Find("levelky/zivoty_txt").GetComponent<TMPro.TextMeshProUGUI>().text = "<sprite=3>" + _menu.zivoty;
                        GameObject.Find("levelky/zivoty_txt/particles_zivoty").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("Canvas/gramec").GetComponent<PlaySound>().zahraj_shot("positivewin");
                    }
                }
            }

            //zapnute
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.IndexOf("lev") > -1)
            {
                if (_menu.restore_deltatime() > 0)  //dakedy napr 300 sekund, pri 300teda nehladaj != 0 lebo sa caka  // neopusti menu
                {
                    string mins_n_secs = string.Format("{0}:{1:00}", _menu.restore_deltatime() / 60, _menu.restore_deltatime() % 60);
                    restore_menu_txt.text = "Lives restored in\n" + mins_n_secs + "\n\nWatch a video or go premium \nto restore lives now!";
                }
                else
                {   // vyprsal cas
                    restore_menu_txt.text = "Lives are restored!\n (now you can play\n the game)";

                    // ak zostane elza na 0 a vyjde do menu, tak ho nezapocitava lebo tam uz nelezie v hre
                    if (_menu.zivoty == 0 || dopln_lives_po_dlhom_odchode || dopln_lives_po_rewarded)  // vyprseny elzak a vyjdem preto nazad
                    {
                        dopln_lives_po_dlhom_odchode = false;
                        dopln_lives_po_rewarded = false;

                        // Unlike the menu branch, the animation here goes through the _game
                        // component cached in Start.
                        _game.dopln_zivoty();                       
                        game.animuj_zivoty_well_done();
                    }
                }
            }
        }

        // pre test
        if (Input.GetKeyDown(KeyCode.T))
        {
            nastav_restore_epoch_time();
        }
    }

    public void nastav_video_na()
    {
        // Does nothing until admobdemo has created rewardBasedVideo.
        if (admobdemo.rewardBasedVideo == null) { return; }

        if (admobdemo.rewardBasedVideo.IsLoaded()) { video_na.SetActive(false); }
        else {video_na.SetActive(true); }
        
        // Having any lives hides both the watch button and the overlay, overriding the loaded
        // check above; the watch button shows only at zero lives.
        if (_menu.zivoty > 0) {
            watch_btn.SetActive(false);
            video_na.SetActive(false);
        }
        else {
            watch_btn.SetActive(true);
        }
    }

    public void nastav_restore_epoch_time()  // len mimo hry na menu
    {
        // A running countdown restarts at the current time, while an expired one is set
        // pridavok_v_sekundach, 600 by default, into the future; either way the game is saved
        // through _menu.uloz_hru.
        if (_menu.restore_deltatime() > 0)  //dakedy napr 300 sekund, pri 300teda nehladaj != 0 lebo sa caka  // neopusti menu
        {
            _menu.restore_epoch_time = _menu.current_epoch_time();  //dany cas od odchodu          vie tiket
            _menu.uloz_hru();
        }
        else
        {   // vyprsal cas
            _menu.restore_epoch_time = _menu.current_epoch_time() + pridavok_v_sekundach;
            _menu.uloz_hru();
        }
    }

    /*** restore feature ***/
    void OnApplicationPause( bool pauseStatus)
    {
        singleton.log("OnApplicationPause : "+ pauseStatus);

        // Only the transition into pause records the leave time; resuming does nothing here.
        if (pauseStatus)	// IOS device menu
        {
            zapis_cas_epoch_odchodu();
        }
    }

    void OnApplicationQuit()
    {
        zapis_cas_epoch_odchodu();
    }

    void zapis_cas_epoch_odchodu()  // som v  hre nie je to ulozena hra posledna menu mam viac odchodov a nektore povodne
    {
        // The value stored here is what Update compares against on its next tick, after which it
        // is reset to 0.
        PlayerPrefs.SetInt("cas_epoch_odchodu", _menu.current_epoch_time());
        PlayerPrefs.Save();
    }
}

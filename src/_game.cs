using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using Facebook.Unity; // Analytics FB
#if UNITY_EDITOR
using UnityEditor;
#endif

public class _game : MonoBehaviour
{
    PlaySound ps;
    RectTransform zakrytie;
    RectTransform options_menu;
    RectTransform options_poz;
    RectTransform failed;
    public static bool well_done_vybehlo = false;
    public static bool failed_vybehlo = false;
    public static int cas_hry = 0;
    TextMeshProUGUI time_txt;
    TextMeshProUGUI level_txt;
    bool options_menu_prislo = false;
    TextMeshProUGUI zivoty_txt;


    void Start()
    {
        _menu.ukaz_hned_levelky = true;
        if (!FB.IsInitialized)
        {
            FB.Init();
        }

        well_done_vybehlo = false;
        failed_vybehlo = false;
        ps = GameObject.Find("Canvas/gramec").GetComponent<PlaySound>();
        options_menu = GameObject.Find("options_menu").GetComponent<RectTransform>();
        options_poz = GameObject.Find("options_pozadie").GetComponent<RectTransform>();
        failed = GameObject.Find("Canvas/failed").GetComponent<RectTransform>();
        time_txt = GameObject.Find("Canvas/time_txt").GetComponent<TextMeshProUGUI>();
        level_txt = GameObject.Find("Canvas/level_txt").GetComponent<TextMeshProUGUI>();
        level_txt.text = "level " + _menu.hrana_levelka;
        zivoty_txt = GameObject.Find("Canvas/zivoty_txt").GetComponent<TextMeshProUGUI>();
        if (!PlayerPrefs.HasKey("no_ads"))
        {
            zivoty_txt.text = "<sprite=3>" + _menu.zivoty;
        }
        else
        {
            zivoty_txt.text = "<sprite=3><sprite=2>";
        }

        zakrytie = GameObject.Find("Canvas_zakrytie").transform.Find("zakrytie").GetComponent<RectTransform>();
        zakrytie.gameObject.SetActive(true);

        // The loading scene starts loading now, so a restart during the fade-in finds it.
        StartCoroutine(AsynchronousLoad("_scene_medzi"));

        LeanTween.alpha(zakrytie, 1f, 0);
        LeanTween.alpha(zakrytie, 0f, 2).setDelay(0.2f).setOnComplete(() =>
        {
            zakrytie.gameObject.SetActive(false);

            zahraj_melodiu2();

            options_menu.gameObject.SetActive(false);
            failed.gameObject.SetActive(false);
        });
    }








    void FixedUpdate()
    {
        if (!well_done_vybehlo && !failed_vybehlo)
        {
            cas_hry = (int)(Time.timeSinceLevelLoad / Time.timeScale);
            string cas = cas_hry.ToString();
            time_txt.text = "time: " + cas;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (well_done_vybehlo)
            {
                continue_btn_click();
            }

            if (failed_vybehlo && !well_done_vybehlo)
            {
                restart_btn_click();
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.P))
        {
            if (!options_menu_prislo)
            {
                options_menu_prid();
            }

            else if (options_menu_prislo)
            {
                options_menu_odid();
            }
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            restart_btn_click();
        }


    }

    public void zavolaj_well_done()
    {
        if (!well_done_vybehlo && !failed_vybehlo)
        {
            well_done_vybehlo = true;

            time_txt.gameObject.SetActive(false);

            ps.zahraj_shot("svih3");

            ps.zahraj_shot("potlesk1");

            _menu.zemetrasenie(0.4f, 0.12f);

            LeanTween.delayedCall(1, () =>
            {
                ps.zastav("xmelodia2");
                zahraj_melodiu3();
            });

            GameObject.Find("Canvas").transform.Find("well_done").GetComponent<well_done_skript>().well_done_prid();

            var awe = Camera.main.GetComponent<Awesome2DCamera>();

            LeanTween.value(this.gameObject, awe.offset, Vector3.zero, 2).setOnUpdate((Vector3 vec_val) =>
            {
                awe.offset = vec_val;
            });

            LogLevel_completedEvent(_menu.levelka, _menu.zivoty);

            if (_menu.hrana_levelka == _menu.levelka - 1 && !PlayerPrefs.HasKey("no_ads"))
            {
                dopln_zivoty();

                LeanTween.delayedCall(3, () =>
                {
                    animuj_zivoty_well_done();
                });
            }
        }
    }

    public static void dopln_zivoty()
    {
        _menu.zivoty = _menu.zivoty_max[_menu.levelka - 1];
        _menu.uloz_hru();
    }

    public void options_menu_prid()
    {
        options_menu_prislo = true;
        options_menu.gameObject.SetActive(true);

        var rest1 = GameObject.Find("Canvas_restore/restore_menu").GetComponent<RectTransform>();
        var rest2 = GameObject.Find("Canvas_restore/premium_menu").GetComponent<RectTransform>();

        if (rest1 != null)
        {
            LeanTween.moveX(rest1, 2500, 0);
        }

        if (rest2 != null)
        {
            LeanTween.moveX(rest2, 2500, 0);
        }


        LeanTween.alpha(options_poz, 0, 0);
        LeanTween.alpha(options_poz, 0.5f, 0);

        LeanTween.moveX(options_menu, 0, 0);
        buttony_aktivne(false);

        zastav_hru();
    }
    public void options_menu_odid()
    {
        options_menu_prislo = false;
        LeanTween.moveX(options_menu, -1600, 0);
        options_menu.gameObject.SetActive(false);
        buttony_aktivne(true);

        spusti_hru();
    }
    public void buttony_aktivne(bool pravda)
    {
        if (GameObject.Find("well_done") != null && GameObject.Find("well_done").transform.Find("buttons") != null)
        {
            GameObject.Find("well_done").transform.Find("buttons").gameObject.SetActive(pravda);
        }

        if (GameObject.Find("failed") != null && GameObject.Find("failed").transform.Find("buttons") != null)
        {
            GameObject.Find("failed").transform.Find("buttons").gameObject.SetActive(pravda);
        }
    }

    public static void zastav_hru()
    {
        Time.timeScale = 0;
        AudioListener.volume = 0;
    }

    public static void spusti_hru()
    {
        Time.timeScale = 1.8f;
        AudioListener.volume = 1;
    }

    public void failed_prid()
    {
        LogFailedEvent(_menu.levelka, _menu.zivoty);

        if (_menu.zivoty <= 1) // len na konci
        {
            _menu.restore_epoch_time = _menu.current_epoch_time() + restore_menu_skript.pridavok_v_sekundach;
            admobdemo.nacitaj_rewarded();
        }

        if (_menu.zivoty > 0 && !PlayerPrefs.HasKey("no_ads"))
        {
            _menu.zivoty--;
        }

        if (_menu.hrana_levelka != 0)
        {
            _menu.uloz_hru();
        }

        if (!PlayerPrefs.HasKey("no_ads"))
        {
            animuj_zivoty_failed();
        }

        if (GameObject.Find("Canvas/hviezdicky") != null) // pri prehre na levelkach kde sa zbieraju hviezdicky (ako levelka 0)
        {
            GameObject.Find("Canvas/hviezdicky").SetActive(false);
        }

        print("failed_prid()");

        failed.gameObject.SetActive(true);

        failed_vybehlo = true;
        time_txt.gameObject.SetActive(false);

        LeanTween.moveX(failed, 0, 0.75f);

        ps.zahraj_shot("svih3");

        var awe = Camera.main.GetComponent<Awesome2DCamera>();

        LeanTween.value(this.gameObject, awe.offset, Vector3.up * 0.3f, 2).setOnUpdate((Vector3 vec_val) =>
        {
            awe.offset = vec_val;
        });
    }

    void animuj_zivoty_failed()
    {
        LeanTween.scale(zivoty_txt.gameObject, Vector3.zero, 0.2f).setDelay(1).setLoopPingPong(1).setOnComplete(() =>
        {
            zivoty_txt.text = "<sprite=3>" + _menu.zivoty;
            zivoty_txt.transform.Find("particles_zivoty_failed").GetComponent<ParticleSystem>().Play();
        });
    }

    public void animuj_zivoty_well_done()
    {
        LeanTween.scale(zivoty_txt.gameObject, Vector3.zero, 0.2f).setDelay(2).setLoopPingPong(1).setOnComplete(() =>
        {
            zivoty_txt.text = "<sprite=3>" + _menu.zivoty;

            ps.zahraj_shot("positivewin");

            zivoty_txt.transform.Find("particles_zivoty").GetComponent<ParticleSystem>().Play();
        });
    }

    public void continue_btn_click()
    {
        spusti_hru();
        _menu.scena_po_medziscene = "_menu";
        spusti_nacitanu_scenu();
    }

    public void restart_btn_click()
    {
        LogRestartEvent(_menu.levelka, _menu.zivoty);

        if (_menu.restore_deltatime() > 0)
        {
            GameObject.Find("Canvas_restore/restore_menu").GetComponent<restore_menu_skript>().restore_menu_prid();
        }

        else
        {
            spusti_hru();
            _menu.scena_po_medziscene = SceneManager.GetActiveScene().name;
            spusti_nacitanu_scenu();
        }
    }


    public void zahraj_melodiu2()
    {
        ps.zahraj("xmelodia2");
    }

    public void zahraj_melodiu3()
    {
        if (parna_levelka())
        {
            ps.zahraj("melodia3_1");
        }

        else
        {
            ps.zahraj("melodia3_2");
        }
    }

    bool parna_levelka()
    {
        bool vrat = true;
        int scena2 = int.Parse(SceneManager.GetActiveScene().name.Substring(5, 3));
        if (scena2 % 2 == 0)
        {
            vrat = true;
        }
        else
        {
            vrat = false;
        }

        return vrat;
    }

    //-----------------------------------------------
    AsyncOperation ao;

    IEnumerator AsynchronousLoad(string scene)
    {
        yield return null;

        ao = SceneManager.LoadSceneAsync(scene);
        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            if (ao.progress == 0.9f)
            {

            }
            yield return null;
        }
    }

    public void spusti_nacitanu_scenu()
    {
        LeanTween.alpha(zakrytie, 0, 0);
        zakrytie.gameObject.SetActive(true);

        LeanTween.alpha(zakrytie, 1, 0.5f).setOnComplete(() =>
        {
            ao.allowSceneActivation = true;
        });
    }
    //-------------------------------------------------

    public void exituj_game()
    {
        _menu.exituj2();
    }

    public void watch_btn_click()
    {
        _menu.watch_btn_click_static();
    }



    public void LogLevel_completedEvent(int level, int lives)
    {
        if (!FB.IsInitialized)
        {
            return;
        }
        var tutParams = new Dictionary<string, object>();
        tutParams["level"] = level;
        tutParams["lives"] = lives;

        FB.LogAppEvent(
            "level_completed",
            parameters: tutParams
        );
    }

    public void LogFailedEvent(int level, int lives)
    {
        if (!FB.IsInitialized)
        {
            return;
        }
        var tutParams = new Dictionary<string, object>();
        tutParams["level"] = level;
        tutParams["lives"] = lives;

        FB.LogAppEvent(
            "failed",
            parameters: tutParams
        );
    }

    public void LogRestartEvent(int level, int lives)
    {
        if (!FB.IsInitialized)
        {
            return;
        }
        var tutParams = new Dictionary<string, object>();
        tutParams["level"] = level;
        tutParams["lives"] = lives;

        FB.LogAppEvent(
            "restart",
            parameters: tutParams
        );
    }
}

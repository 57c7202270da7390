/*
 * Runs the level-complete panel. Start caches the texts, buttons and three stars, parks the stars
 * above the screen at eight times their size, and hides the panel. well_done_prid shows the panel
 * with a caption chosen by pocet_hviezd, works out the time bonus, saves the result and, 0.8 s
 * later, calls hviezdy_prid. When the last earned star lands, or at once with no stars, counting
 * starts. FixedUpdate then runs animuj_pocitanie until the bonus is spent and the buttons appear.
 */
using TMPro;
using UnityEngine;

public class well_done_skript : MonoBehaviour
{
    /// <summary>
    /// This is the time budget: the bonus is time_pre_score minus _game.cas_hry, floored at 0.
    /// </summary>
    public int time_pre_score = 200;

    /// <summary>
    /// These are points per bonus unit, used by both the counting animation and the saved score, so
    /// both totals agree.
    /// </summary>
    int nasobok = 100;
    /// <summary>
    /// zapis_score sets this inside well_done_prid, but it is only read when counting ends, so the
    /// label appears after the tally.
    /// </summary>
    bool napis_new_record;
    RectTransform well_done;
    GameObject buttons;
    bool pocitanie_zapnute;
    int cas_anim;
    int score_anim;
    /// <summary>
    /// This is the interval in seconds between counting steps; frekvencia counts down to the next
    /// step.
    /// </summary>
    float frekvencia_pov = 0.04f;
    float frekvencia;
    PlaySound ps;
    TextMeshProUGUI score_txt;
    TextMeshProUGUI time_txt;
    TextMeshProUGUI napis_txt;
    /// <summary>
    /// It is static so other scripts can reach it. Start zeroes it so an earlier level's count is
    /// not carried over.
    /// </summary>
    public static int pocet_hviezd;

    RectTransform hviezda1;
    RectTransform hviezda2;
    RectTransform hviezda3;

    Vector3 poloha_h1;
    Vector3 poloha_h2;
    Vector3 poloha_h3;

    public static bool novy_hero_odomknuty;

    // Use this for initialization
    void Start()
    {
        novy_hero_odomknuty = false;
        pocet_hviezd = 0;

        well_done = GameObject.Find("well_done").GetComponent<RectTransform>();

        score_txt = transform.Find("score_txt").GetComponent<TextMeshProUGUI>();
        time_txt = transform.Find("time_txt").GetComponent<TextMeshProUGUI>();
        napis_txt = transform.Find("napis_txt").GetComponent<TextMeshProUGUI>();
        buttons = transform.Find("buttons").gameObject;

        // A zero-duration tween applies the scale at once, keeping the buttons invisible until
        // ukaz_buttons grows them back.
        LeanTween.scale(buttons, Vector3.zero, 0);

        ps = transform.parent.Find("gramec").GetComponent<PlaySound>();

        hviezda1 = transform.Find("hviezdy/hviezda01").GetComponent<RectTransform>();
        hviezda2 = transform.Find("hviezdy/hviezda02").GetComponent<RectTransform>();
        hviezda3 = transform.Find("hviezdy/hviezda03").GetComponent<RectTransform>();

        // The designed positions are saved before the stars are moved away, and hviezdy_prid
        // tweens the stars back to them.
        poloha_h1 = hviezda1.anchoredPosition;
        poloha_h2 = hviezda2.anchoredPosition;
        poloha_h3 = hviezda3.anchoredPosition;

        LeanTween.move(hviezda1, new Vector3(-500, 800, 0), 0);
        LeanTween.move(hviezda2, new Vector3(0, 800, 0), 0);
        LeanTween.move(hviezda3, new Vector3(500, 800, 0), 0);

        LeanTween.scale(hviezda1, Vector3.one * 8, 0);
        LeanTween.scale(hviezda2, Vector3.one * 8, 0);
        LeanTween.scale(hviezda3, Vector3.one * 8, 0);

        // GameObject.Find skips inactive objects, so the panel was looked up above before it is
        // deactivated here.
        well_done.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (pocitanie_zapnute)
        {
            animuj_pocitanie();
        }
    }

    /// <summary>
    /// Each tick moves up to 2 time points into the score at 100 per point. Example: a bonus of 5
    /// gives ticks of 3, 1, 0, adding 500.
    /// </summary>
    void animuj_pocitanie()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step; with 0.02 s steps, the 0.04 s
        // interval fires about every second tick.
        frekvencia -= Time.deltaTime;

        if (frekvencia < 0)
        {
            frekvencia = frekvencia_pov;

            if (cas_anim > 0)
            {
                score_anim += nasobok * (cas_anim < 2 ? cas_anim : 2);
                cas_anim -= 2;
                if (cas_anim < 0)
                {
                    cas_anim = 0;
                }

                time_txt.text = "time bonus: " + cas_anim;
                score_txt.text = "score: " + score_anim;

                // cinknutie counts steps, and the coin sound plays on every second one: steps 2,
                // 4, 6 and so on.
                cinknutie++;

                if (cinknutie % 2 == 0)
                {
                    ps.zahraj_shot("coin_well_done");
                }
            }
            else
            {
                // Clearing the flag first makes this branch, and so ukaz_buttons, run only once.
                pocitanie_zapnute = false;

                ukaz_buttons();

                if (napis_new_record)
                {
                    score_txt.text += "\n\nNEW RECORD!";
                }

                if (novy_hero_odomknuty)
                {
                    score_txt.text += "\n\nNEW HERO UNLOCKED!!!";
                }
            }
        }
    }

    int cinknutie;

    void ukaz_buttons()
    {
        time_txt.gameObject.SetActive(false);

        // The timeline after counting ends: at 0.1 s a sound and particles, at 2.5 s
        // admobdemo.ukaz_reklamu, and at 3 s the buttons pop from double size and -30° to normal
        // over 0.3 s with a shake and a hit sound.
        LeanTween.delayedCall(0.1f, () =>
        {
            ps.zahraj_shot("respawn");
            transform.Find("particles_peniaze").GetComponent<ParticleSystem>().Play();
        });

        LeanTween.delayedCall(2.5f, () =>
        {
            admobdemo.ukaz_reklamu();
        });

        LeanTween.delayedCall(3, () =>
        {
            LeanTween.scale(buttons, Vector3.one * 2f, 0);
            LeanTween.rotateZ(buttons, -30, 0);

            LeanTween.scale(buttons, Vector3.one, 0.3f);
            LeanTween.rotateZ(buttons, 0, 0.3f);

            _menu.zemetrasenie(0.7f, 0.4f);

            // The pitch returns to 1 because hviezdy_prid raised it per star.
            ps.transform.Find("hit01").GetComponent<AudioSource>().pitch = 1f;
            ps.zahraj_shot("hit01");
        });
    }

    /// <summary>
    /// The stars start 0.55 s apart, at 0, 0.55 and 1.1 s. Each moves for 0.6 s while spinning once
    /// and shrinking to normal over 0.9 s. Only the callback whose star number equals pocet_hviezd
    /// starts counting, so with 2 stars counting begins when star 2 lands at 1.15 s.
    /// </summary>
    void hviezdy_prid()
    {
        float interval = 0.55f;

        if (pocet_hviezd == 0)
        {
            zapni_pocitanie();
        }

        if (pocet_hviezd >= 1)
        {
            LeanTween.move(hviezda1, poloha_h1, 0.6f).setOnComplete(() =>
            {
                _menu.zemetrasenie(0.4f, 0.2f);
                // The pitch starts at 0.75 and rises by 0.25 after each landing, so the stars
                // sound at 0.75, 1.0 and 1.25.
                ps.transform.Find("hit01").GetComponent<AudioSource>().pitch = 0.75f;
                ps.zahraj_shot("hit01");
                ps.transform.Find("hit01").GetComponent<AudioSource>().pitch += 0.25f;

                if (pocet_hviezd == 1)
                {
                    zapni_pocitanie();
                }
            });

            LeanTween.rotateAroundLocal(hviezda1, Vector3.forward, 360, 0.9f);
            LeanTween.scale(hviezda1, Vector3.one, 0.9f);
        }

        if (pocet_hviezd >= 2)
        {
            LeanTween.move(hviezda2, poloha_h2, 0.6f).setDelay(interval).setOnComplete(() =>
            {
                _menu.zemetrasenie(0.4f, 0.2f);
                ps.zahraj_shot("hit01");
                ps.transform.Find("hit01").GetComponent<AudioSource>().pitch += 0.25f;

                if (pocet_hviezd == 2)
                {
                    zapni_pocitanie();
                }
            });

            LeanTween.rotateAroundLocal(hviezda2, Vector3.forward, 360, 0.9f).setDelay(interval);
            LeanTween.scale(hviezda2, Vector3.one, 0.9f).setDelay(interval);
        }

        if (pocet_hviezd >= 3)
        {
            LeanTween.move(hviezda3, poloha_h3, 0.6f).setDelay(interval * 2).setOnComplete(() =>
            {
                _menu.zemetrasenie(0.4f, 0.2f);

                ps.zahraj_shot("hit01");

                if (pocet_hviezd == 3)
                {
                    zapni_pocitanie();
                }
            });

            LeanTween.rotateAroundLocal(hviezda3, Vector3.forward, 360, 0.9f).setDelay(interval * 2);
            LeanTween.scale(hviezda3, Vector3.one, 0.9f).setDelay(interval * 2);
        }
    }

    void zisti_pocet_hviezd()
    {
    }

    public void well_done_prid()
    {
        well_done.gameObject.SetActive(true);

        print("well_done_prid()");

        // Using >= means any count above 3 still gets the top caption.
        if (pocet_hviezd >= 3)
        {
            napis_txt.text = "AWESOME!!!";
        }

        if (pocet_hviezd == 2)
        {
            napis_txt.text = "WELL DONE!";
        }

        if (pocet_hviezd == 1)
        {
            napis_txt.text = "GOOD JOB";
        }

        if (pocet_hviezd == 0)
        {
            napis_txt.text = "you did it!";
        }

        GameObject.Find("Canvas/hviezdicky").SetActive(false);

        LeanTween.moveX(well_done, 0, 0.75f);

        // Example: time_pre_score 200 and cas_hry 150 give a bonus of 50; cas_hry 230 gives -30,
        // which is clamped to 0.
        cas_anim = time_pre_score - _game.cas_hry;

        if (cas_anim <= 0)
        {
            cas_anim = 0;
        }

        score_anim = 100;

        time_txt.text = "time bonus: " + cas_anim;
        score_txt.text = "score: " + score_anim;

        zisti_pocet_hviezd();

        // The stars begin after the 0.75 s panel slide has finished.
        LeanTween.delayedCall(0.8f, () =>
        {
            hviezdy_prid();
        });

        // The score is saved now, before the animation. With a bonus of 50 it saves 100 + 50 · 100
        // = 5100, the same total the tally ends on.
        zapis_score();
    }

    /// <summary>
    /// pole_score and pole_hviezdy are indexed by hrana_levelka - 1, so the played level must be 1
    /// or more; at 0 (a level loaded directly) an error is logged and nothing is saved.
    /// </summary>
    void zapis_score()
    {
        if (_menu.hrana_levelka == 0)
        {
            Debug.LogError("hru neukladam - hrana levelka je 0!!!!!!!!!!!!!!!!!!");
            return;
        }

        int nove_score = score_anim + cas_anim * nasobok;

        // On a replay of an earlier level, the score replaces only a nonzero stored score that it
        // beats, and the star count keeps the maximum. A stored 0 is left as is, with no record
        // flagged.
        if (_menu.hrana_levelka != _menu.levelka)
        {
            if (_menu.pole_score[_menu.hrana_levelka - 1] != 0)
            {
                if (nove_score > _menu.pole_score[_menu.hrana_levelka - 1])
                {
                    _menu.pole_score[_menu.hrana_levelka - 1] = nove_score;
                    napis_new_record = true;
                }
            }

            if (pocet_hviezd > _menu.pole_hviezdy[_menu.hrana_levelka - 1])
            {
                _menu.pole_hviezdy[_menu.hrana_levelka - 1] = pocet_hviezd;
            }
        }

        // On the newest unlocked level, the results overwrite the entries, unlocks are checked,
        // and levelka advances up to 40.
        if (_menu.hrana_levelka == _menu.levelka)
        {
            _menu.pole_score[_menu.hrana_levelka - 1] = nove_score;
            _menu.pole_hviezdy[_menu.hrana_levelka - 1] = pocet_hviezd;

            // This runs after this level's score and stars are written.
            zisti_noveho_hero();

            _menu.levelka++;
            if (_menu.levelka > 40)
            {
                _menu.levelka = 40;
            }
        }

        if (_menu.hrana_levelka != 0)
        {
            _menu.uloz_hru();
        }
    }

    /// <summary>
    /// Hero type n needs (n−1)·12 stars: a new total that reaches one the old total had not unlocks it.
    /// </summary>
    void zisti_noveho_hero()
    {
        int stare_stars = _menu.stars;
        _menu.spocitaj_score();
        // The thresholds for types 2 to 6 are 12, 24, 36, 48 and 60 stars. Going from 22 to 25
        // crosses 24 and unlocks type 3.
        for (int typ = 2; typ <= 6; typ++)
        {
            if (stare_stars < (typ - 1) * 12 && _menu.stars >= (typ - 1) * 12)
            {
                novy_hero_odomknuty = true;
            }
        }
    }

    void zapni_pocitanie()
    {
        pocitanie_zapnute = true;
    }
}

/*
 * Each ragdoll limb carries this component and tears itself off when its hinge joint is stretched
 * or squeezed too far. In each physics step it compares the current distance to the connected body
 * with the distance measured at Start. A limb tears when that deviation passes its limit while a
 * body part on the matching half touches a piston, or at once when urvi is set. Tearing turns on
 * blood child objects, moves sprites to "udy_layer" and calls znic_joint, which removes the hinge,
 * releases dependent limbs, spills guts and then updates the shared move_controller_script state.
 * Limbs read each other's mimo_tela flags, so the order in which they tear matters.
 */
using UnityEngine;

public class napatie_skript : MonoBehaviour {

    HingeJoint hj;
    Rigidbody connected_rb, rb;
    /// <summary>
    /// When set, the limb tears on its next physics step whatever its stretch or piston contact.
    /// FixedUpdate also sets it once zivot drops to 0 or below, and nothing here clears it.
    /// </summary>
    public bool urvi;
    [HideInInspector]
    public float zivot = 100;
    /// <summary>
    /// Per-limb limits on the stretch deviation, as fractions of the rest distance: 0.2 means the
    /// joint may drift 20% from its starting length.
    /// </summary>
    float napatie, max_head = .2f, max_arm_upper = .1f, max_arm_lower = .1f, max_hand = .1f, max_leg_upper = .1f, max_leg_lower = .2f, max_foot = .35f;

    Transform panko;
    GameObject head, torso, front_arm_upper, front_arm_lower, front_hand, back_arm_upper, back_arm_lower, back_hand, front_leg_upper, front_leg_lower, front_foot_r, back_leg_upper, back_leg_lower, back_foot_r;
    Transform udy;

    move_controller_script mcs;
    SpriteRenderer sprite = null;
    /// <summary>
    /// vzd_povod is the rest distance between this body and its connected body, taken once in
    /// Start. vzd is the latest measured distance.
    /// </summary>
    float vzd_povod, vzd;
    /// <summary>
    /// Set once the limb has torn. It makes FixedUpdate skip every later check, so each limb tears
    /// at most once.
    /// </summary>
    bool odtrhnuta = false;
    /// <summary>
    /// True once the limb is off the body, either torn itself or carried off with a torn parent
    /// limb by vypni_mrtvy_joint. Other limbs and vyhodnot_zivot read this flag.
    /// </summary>
    public bool mimo_tela = false;
    bool dotyk_piest = false;
    /// <summary>
    /// guts and crevo_breakable are optional children of this limb and stay null when it has none.
    /// guts_v_pankovi is the scene object that receives guts still inside the body.
    /// </summary>
    Transform guts = null, crevo_breakable = null, guts_v_pankovi;

    void Start() {

        hj = GetComponent<HingeJoint>();
        connected_rb = hj.connectedBody;
        rb = GetComponent<Rigidbody>();

        // Every named object must exist in the scene. A missing one makes Start throw on the
        // .transform or .gameObject access.
        panko = GameObject.Find("ragdoll_panko").transform;
        mcs = panko.GetComponent<move_controller_script>();
        head = panko.Find("head").gameObject;
        torso = panko.Find("torso").gameObject;
        front_arm_upper = panko.Find("front_arm_upper").gameObject;
        front_arm_lower = panko.Find("front_arm_lower").gameObject;
        front_hand = panko.Find("front_hand").gameObject;
        back_arm_upper = panko.Find("back_arm_upper").gameObject;
        back_arm_lower = panko.Find("back_arm_lower").gameObject;
        back_hand = panko.Find("back_hand").gameObject;
        front_leg_upper = panko.Find("front_leg_upper").gameObject;
        front_leg_lower = panko.Find("front_leg_lower").gameObject;
        front_foot_r = panko.Find("front_foot_r").gameObject;
        back_leg_upper = panko.Find("back_leg_upper").gameObject;
        back_leg_lower = panko.Find("back_leg_lower").gameObject;
        back_foot_r = panko.Find("back_foot_r").gameObject;
        udy = GameObject.Find("panko/udy").transform;

        sprite = GetComponent<SpriteRenderer>();
        // Rest length for the stretch ratio, measured before any physics has moved the ragdoll.
        vzd_povod = Vector3.Distance(connected_rb.position, rb.position);

        guts = this.transform.Find("guts");
        crevo_breakable = this.transform.Find("guts/crevo_breakable_suc");
        guts_v_pankovi = GameObject.Find("guts_v_pankovi").transform;
    }

    void FixedUpdate() {

        // A detached head loses 10% of its speed each physics step while faster than 15, so it
        // cannot fly off too fast. This runs before the early return, so it keeps working after
        // the tear.
        if (this.gameObject == head && odtrhnuta) {
            if (rb.velocity.magnitude > 15) {
            rb.velocity *= .9f;
            }
        }

        // Torn limbs stop checking, and the first two seconds of the level are ignored so the
        // settling ragdoll does not tear itself.
        if (odtrhnuta || Time.timeSinceLevelLoad < 2)
            return;

        // Touching a piston scales the limits down: with strength 2 the head limit 0.2 becomes
        // 0.1.
        float sila_napatia = 1;
        if (GetComponent<dotyk_koncatina>().dotyk_piest) {
            sila_napatia = GetComponent<dotyk_koncatina>().sila_objektu;
        }

        // The ratio is 1 at rest. For example, rest 1.0 and current 1.25 give napatie 1.25.
        vzd = Vector3.Distance(connected_rb.position, rb.position);
        napatie = vzd / vzd_povod;

        // The absolute value makes compression count like stretching: ratios 1.25 and 0.75 both
        // give 0.25, which is above the head limit of 0.2.
        float napatie_mod = Mathf.Abs(napatie - 1);

        if (zivot <= 0)
            urvi = true;

        if (this.gameObject == head) {

        // A softer head threshold, 0.2 × 0.75 = 0.15, sets the controller flags without tearing.
        // It only acts while the ragdoll is not already down.
        if (napatie_mod > max_head * .75f && !move_controller_script.spadnuty) {
            mcs.odpadni = true;
            mcs.do_poklaku = true;
            print (">>>>>>   mcs.odpadni = true; -- hlava");
        }

            // && binds tighter than ||, so this reads (stretch over limit and upper-half piston
            // contact) or urvi. The same pattern is used for every limb below.
            if (napatie_mod > max_head / sila_napatia && dotyk_vrch_piest() || urvi) {
                // The head plays its sounds here, while still alive; znic_joint leaves them out.
                zahraj_zvuky();
                mcs.odpadni = true;
                mcs.mrtvy = true;
                odtrhnuta = true;
                head.transform.Find("krv").gameObject.SetActive(true);
                torso.transform.Find("krv_neck").gameObject.SetActive(true);
                torso.transform.Find("krv01").gameObject.SetActive(true);
                znic_joint();
                // The torn head's sprite is drawn at order 900 and its blood at 905, so the blood
                // shows on top of the head.
                GetComponent<SpriteRenderer>().sortingOrder = 900;
                head.transform.Find("krv").GetComponent<SpriteRenderer>().sortingOrder = 905;
                _moje.nastav_sorting_layer(this.gameObject, "udy_layer", true);
            }
        }

        if (this.gameObject == front_arm_upper || this.gameObject == back_arm_upper) {

            // An upper arm tears only after its own lower arm is already off.
            if (napatie_mod > max_arm_upper / sila_napatia && (this.gameObject == front_arm_upper ? front_arm_lower : back_arm_lower).GetComponent<napatie_skript>().mimo_tela && dotyk_vrch_piest() || urvi) {
                // Blood appears on the torn stump and on the torso. The lower arm and hand ride
                // along with the upper arm, so their sprites move to the detached layer as well.
                odtrhnuta = true;
                transform.Find("krv_torso").gameObject.SetActive(true);
                znic_joint();
                if (this.gameObject == front_arm_upper) {
                    torso.transform.Find("krv_arm").gameObject.SetActive(true);
                    _moje.nastav_sorting_layer(front_arm_lower, "udy_layer", true);
                    _moje.nastav_sorting_layer(front_hand, "udy_layer", true);
                } else {
                    torso.transform.Find("krv03").gameObject.SetActive(true);
                    _moje.nastav_sorting_layer(back_arm_lower, "udy_layer", true);
                    _moje.nastav_sorting_layer(back_hand, "udy_layer", true);
                }
                torso.transform.Find("krv02").gameObject.SetActive(true);
                _moje.nastav_sorting_layer(this.gameObject, "udy_layer", true);
            }
        }

        if (this.gameObject == front_arm_lower || this.gameObject == back_arm_lower) {
            // A lower arm needs no check on its hand. Its hand is released with it and moved to
            // the detached layer.
            if (napatie_mod > max_arm_lower / sila_napatia && dotyk_vrch_piest() || urvi) {
                odtrhnuta = true;
                transform.Find("krv_arm").gameObject.SetActive(true);
                znic_joint();
                if (this.gameObject == front_arm_lower) {
                    front_arm_upper.transform.Find("krv_arm").gameObject.SetActive(true);
                    _moje.nastav_sorting_layer(front_hand, "udy_layer", true);
                }
                if (this.gameObject == back_arm_lower) {
                    back_arm_upper.transform.Find("krv_arm").gameObject.SetActive(true);
                    _moje.nastav_sorting_layer(back_hand, "udy_layer", true);
                }
                _moje.nastav_sorting_layer(this.gameObject, "udy_layer", true);
            }
        }

        if (this.gameObject == front_hand || this.gameObject == back_hand) {
            // A hand is the end of the chain, so only its own blood and the lower arm's wrist
            // blood are turned on.
            if (napatie_mod > max_hand / sila_napatia && dotyk_vrch_piest() || urvi) {
                odtrhnuta = true;
                transform.Find("krv").gameObject.SetActive(true);
                znic_joint();
                if (this.gameObject == front_hand) {
                    front_arm_lower.transform.Find("krv_hand").gameObject.SetActive(true);
                }
                if (this.gameObject == back_hand) {
                    back_arm_lower.transform.Find("krv_hand").gameObject.SetActive(true);
                }
                _moje.nastav_sorting_layer(this.gameObject, "udy_layer", true);
            }
        }

        if (this.gameObject == front_leg_upper || this.gameObject == back_leg_upper) {

            // An upper leg requires its own lower leg to be off first; legs use the lower piston
            // check, arms the upper one.
            if (napatie_mod > max_leg_upper / sila_napatia && (this.gameObject == front_leg_upper ? front_leg_lower : back_leg_lower).GetComponent<napatie_skript>().mimo_tela && dotyk_spodok_piest() || urvi) {
                // mimo_tela is already true when a parent limb tore first and carried this one
                // along. In that case the controller is not told to fall a second time.
                if (!mimo_tela)
                    mcs.odpadni = true;

                odtrhnuta = true;
                transform.Find("krv_torso").gameObject.SetActive(true);
                znic_joint();
                if (this.gameObject == front_leg_upper) {
                    torso.transform.Find("krv_leg").gameObject.SetActive(true);
                    _moje.nastav_sorting_layer(front_leg_lower, "udy_layer", true);
                    _moje.nastav_sorting_layer(front_foot_r, "udy_layer", true);
                } else {
                    torso.transform.Find("krv04").gameObject.SetActive(true);
                    _moje.nastav_sorting_layer(back_leg_lower, "udy_layer", true);
                    _moje.nastav_sorting_layer(back_foot_r, "udy_layer", true);
                }
                torso.transform.Find("krv04").gameObject.SetActive(true);
                _moje.nastav_sorting_layer(this.gameObject, "udy_layer", true);

                // Guts that come out with a leg go back to the "Default" sorting layer.
                if (guts != null)
                    _moje.nastav_sorting_layer(guts.gameObject, "Default", true);
            }
        }

        if (this.gameObject == front_leg_lower || this.gameObject == back_leg_lower) {
            // The lower leg uses the 0.2 limit and the lower-half piston check, and takes its foot
            // along with it.
            if (napatie_mod > max_leg_lower / sila_napatia && dotyk_spodok_piest() || urvi) {
                if (!mimo_tela)
                    mcs.odpadni = true;

                odtrhnuta = true;
                transform.Find("krv_leg").gameObject.SetActive(true);
                znic_joint();
                if (this.gameObject == front_leg_lower) {
                    front_leg_upper.transform.Find("krv_leg").gameObject.SetActive(true);
                    _moje.nastav_sorting_layer(front_foot_r, "udy_layer", true);
                }
                if (this.gameObject == back_leg_lower) {
                    back_leg_upper.transform.Find("krv_leg").gameObject.SetActive(true);
                    _moje.nastav_sorting_layer(back_foot_r, "udy_layer", true);
                }
                _moje.nastav_sorting_layer(this.gameObject, "udy_layer", true);
            }
        }

        if (this.gameObject == front_foot_r || this.gameObject == back_foot_r) {

            // max_foot is 0.35, the loosest limit.
            if (napatie_mod > max_foot / sila_napatia && dotyk_spodok_piest() || urvi) {

                // A foot still on the body never tears from stretch alone. It only breaks off once
                // it is already away from the body (its leg tore) or when urvi forces it.
                if (!mimo_tela && !urvi)
                    return;

                if (!mimo_tela)
                    mcs.odpadni = true;

                odtrhnuta = true;
                transform.Find("krv").gameObject.SetActive(true);
                znic_joint();
                if (this.gameObject == front_foot_r) {
                    front_leg_lower.transform.Find("krv_foot").gameObject.SetActive(true);
                }
                if (this.gameObject == back_foot_r) {
                    back_leg_lower.transform.Find("krv_foot").gameObject.SetActive(true);
                }
                _moje.nastav_sorting_layer(this.gameObject, "udy_layer", true);
            }
        }
    }

    /// <summary>
    /// Runs 0.2 s after a limb's breakable gut joint is destroyed. It walks the controller's
    /// pole_creva list, skipping null entries and those whose parent object is inactive.
    /// </summary>
    void cekuj_sucast_body() {
        foreach (GameObject i in mcs.pole_creva) {
            if (i != null && i.transform.parent.gameObject.activeSelf) {

                // A gut piece attached to this limb's rigidbody is marked as outside the body.
                if (i.GetComponent<crevo_skript>().pripojene_body == this.rb) {
                    i.GetComponent<crevo_skript>().mimo_tela = true;
                }

                // Only the front upper arm and front upper leg also claim gut pieces attached to
                // their lower limb.
                if (this.gameObject == front_arm_upper && i.GetComponent<crevo_skript>().pripojene_body == front_arm_lower.GetComponent<Rigidbody>()) {
                    i.GetComponent<crevo_skript>().mimo_tela = true;
                }
                if(this.gameObject == front_leg_upper && i.GetComponent<crevo_skript>().pripojene_body == front_leg_lower.GetComponent<Rigidbody>()) {
                    i.GetComponent<crevo_skript>().mimo_tela = true;
                }

                // Outside pieces move under udy with the detached limbs, the rest under
                // guts_v_pankovi. Every visited piece then gets mass 0.01.
                if (i.GetComponent<crevo_skript>().mimo_tela) {
                    i.transform.parent = udy;
                }
                else {
                    i.transform.parent = guts_v_pankovi;
                }
                i.GetComponent<Rigidbody>().mass = 0.01f;
            }
        }
    }

    /// <summary>
    /// Blood always plays. The hurt sound plays only while the controller is not dead and this limb
    /// was not already off the body.
    /// </summary>
    void zahraj_zvuky() {
        mcs.zahraj_blood();

        if (!mcs.mrtvy && !mimo_tela)
            mcs.zahraj_hurt();
        // Names are matched by substring on the object name: "arm" or "leg" add bone and splatter
        // sounds, "head" adds splatter and then a hurt sound 0.3 s later.
        if (this.name.IndexOf("arm") > -1 || this.name.IndexOf("leg") > -1) {
            mcs.zahraj_kost();
            mcs.zahraj_striekanie();
        } if (this.name.IndexOf("head") > -1) {

            mcs.zahraj_striekanie();
            LeanTween.delayedCall(.3f, () => {
                mcs.zahraj_hurt();
            });
        }
    }

    /// <summary>
    /// Detaches this limb. The head calls this after playing its own sounds, and every other limb
    /// plays them here.
    /// </summary>
    void znic_joint() {
        if (this.gameObject != head)
            zahraj_zvuky();

        if (guts != null) {
            guts.gameObject.SetActive(true);
        }

        // The breakable gut joint snaps after a delay: 0.5 s for the head, otherwise
        // _moje.random_range(0, 3).
        if (crevo_breakable != null) {
            float random_cas = 0;
            if(gameObject == head)
                random_cas = .5f;
            else
                random_cas = _moje.random_range(0, 3);

            LeanTween.delayedCall(random_cas, () => {
                // Checked again inside the callback because the object may have been destroyed
                // during the delay. A destroyed Unity object compares equal to null.
                if (crevo_breakable != null) {
                    Destroy(crevo_breakable.GetComponent<ConfigurableJoint>());

                    // Every child of guts whose name contains "crevo" is expected to have a
                    // Rigidbody and is made very light.
                    Transform[] hlbsie_tienovany = guts.GetComponentsInChildren<Transform>();
                    foreach (Transform t in hlbsie_tienovany) {
                        if (t.name.IndexOf("crevo") > -1) {
                            t.GetComponent<Rigidbody>().mass = .01f;
                        }
                    }

                    LeanTween.delayedCall(.2f, () => {
                        cekuj_sucast_body();
                    });
                }
            });
        }

        // The spring and the HingeJointTarget component are switched off before the hinge itself
        // is destroyed.
        GetComponent<HingeJoint>().useSpring = false;
        GetComponent<HingeJointTarget>().enabled = false;
        Destroy(GetComponent<HingeJoint>());

        // Reparenting under udy and tagging "ud" mark the limb as detached for the rest of the
        // scene. mimo_tela lets sibling limbs and vyhodnot_zivot see the change.
        mimo_tela = true;
        transform.parent = udy;
        transform.tag = "ud";

        // Child limbs further down the chain keep their hinge to this limb but lose their spring
        // and are marked off the body. Hands also become solid (not trigger) and get angular drag
        // 10.
        if (this.gameObject == front_arm_upper) {
            vypni_mrtvy_joint(front_arm_lower);

            vypni_mrtvy_joint(front_hand);
            front_hand.GetComponent<Collider>().isTrigger = false;
            front_hand.GetComponent<Rigidbody>().angularDrag = 10;
        }
        if (this.gameObject == front_arm_lower) {
            vypni_mrtvy_joint(front_hand);
            front_hand.GetComponent<Collider>().isTrigger = false;
            front_hand.GetComponent<Rigidbody>().angularDrag = 10;
        }

        if (this.gameObject == front_leg_upper) {
            vypni_mrtvy_joint(front_leg_lower);
            vypni_mrtvy_joint(front_foot_r);
        }
        if (this.gameObject == front_leg_lower) {
            vypni_mrtvy_joint(front_foot_r);
        }

        if (this.gameObject == back_arm_upper) {
            vypni_mrtvy_joint(back_arm_lower);

            vypni_mrtvy_joint(back_hand);
            back_hand.GetComponent<Collider>().isTrigger = false;
            back_hand.GetComponent<Rigidbody>().angularDrag = 10;
        }
        if (this.gameObject == back_arm_lower) {
            vypni_mrtvy_joint(back_hand);
            back_hand.GetComponent<Collider>().isTrigger = false;
            back_hand.GetComponent<Rigidbody>().angularDrag = 10;
        }

        if (this.gameObject == back_leg_upper) {
            vypni_mrtvy_joint(back_leg_lower);
            vypni_mrtvy_joint(back_foot_r);
        }
        if (this.gameObject == back_leg_lower) {
            vypni_mrtvy_joint(back_foot_r);
        }

        // Refreshed before and after vyhodnot_zivot, because both this reparenting and the state
        // change there can affect the controller.
        mcs.refresni_pole_flip();

        vyhodnot_zivot();
    }

    /// <summary>
    /// Later checks overwrite earlier ones, so faza_ochrnutia ends as "vlacenie" (a lower leg off)
    /// over "cupenie" (a foot off) over "chodenie" (both lower arms off). For example, both lower
    /// arms and one foot off give "cupenie" and set mrtvy.
    /// </summary>
    void vyhodnot_zivot() {

        if (front_arm_lower.GetComponent<napatie_skript>().mimo_tela && back_arm_lower.GetComponent<napatie_skript>().mimo_tela) {
            mcs.faza_ochrnutia = "chodenie";
            mcs.mam_iba_jednu_ruku = true;
        }
        if (front_foot_r.GetComponent<napatie_skript>().mimo_tela || back_foot_r.GetComponent<napatie_skript>().mimo_tela) {
            mcs.faza_ochrnutia = "cupenie";
        }
        if (front_leg_lower.GetComponent<napatie_skript>().mimo_tela || back_leg_lower.GetComponent<napatie_skript>().mimo_tela) {
            mcs.faza_ochrnutia = "vlacenie";
        }
        if (front_leg_upper.GetComponent<napatie_skript>().mimo_tela && back_leg_upper.GetComponent<napatie_skript>().mimo_tela) {
            mcs.nemam_nohy = true;
        }
        if (front_arm_lower.GetComponent<napatie_skript>().mimo_tela && back_arm_lower.GetComponent<napatie_skript>().mimo_tela) {
            if (front_foot_r.GetComponent<napatie_skript>().mimo_tela || back_foot_r.GetComponent<napatie_skript>().mimo_tela) {
                mcs.mrtvy = true;
            }
        }

        // While alive, the static cupenie value is switched to match the new phase, and odpadni is
        // set on each switch. In "vlacenie" all six leg parts lose their joint springs but stay
        // attached.
        if (!mcs.mrtvy) {
            if (mcs.faza_ochrnutia == "chodenie" && move_controller_script.cupenie == 1) {
                move_controller_script.cupenie = 0;
                mcs.odpadni = true;
            }
            if (mcs.faza_ochrnutia == "cupenie" && move_controller_script.cupenie == 0) {
                move_controller_script.cupenie = 1;
                mcs.odpadni = true;
            }
            if (mcs.faza_ochrnutia == "vlacenie") {
                move_controller_script.cupenie = 1;
                mcs.odpadni = true;
                vypni_mrtvy_joint_ochrnutie(front_leg_upper);
                vypni_mrtvy_joint_ochrnutie(front_leg_lower);
                vypni_mrtvy_joint_ochrnutie(front_foot_r);
                vypni_mrtvy_joint_ochrnutie(back_leg_upper);
                vypni_mrtvy_joint_ochrnutie(back_leg_lower);
                vypni_mrtvy_joint_ochrnutie(back_foot_r);
            }
        }

        mcs.refresni_pole_flip();

    }

    /// <summary>
    /// Returns early for a limb whose hinge is already destroyed, meaning it tore itself. Otherwise
    /// the hinge stays, so the limb hangs from its torn parent without spring control.
    /// </summary>
    void vypni_mrtvy_joint(GameObject go) {
        if (go.GetComponent<HingeJoint>() == null)
            return;

        go.GetComponent<HingeJointTarget>().enabled = false;
        go.GetComponent<HingeJoint>().useSpring = false;
        go.GetComponent<napatie_skript>().mimo_tela = true;
        go.transform.parent = udy;
        go.tag = "ud";
    }
    /// <summary>
    /// Only drops spring control. The limb is not marked off the body and is not reparented.
    /// </summary>
    void vypni_mrtvy_joint_ochrnutie(GameObject go) {
        if (go.GetComponent<HingeJoint>() == null)
            return;

        go.GetComponent<HingeJointTarget>().enabled = false;
        go.GetComponent<HingeJoint>().useSpring = false;
    }

    /// <summary>
    /// True when the torso, head or any arm part touches a piston.
    /// </summary>
    bool dotyk_vrch_piest() {
        bool sup = false;
        if (  torso.GetComponent<dotyk_koncatina>().dotyk_piest ||

            head.GetComponent<dotyk_koncatina>().dotyk_piest ||

            front_arm_upper.GetComponent<dotyk_koncatina>().dotyk_piest ||
            front_arm_lower.GetComponent<dotyk_koncatina>().dotyk_piest ||
            front_hand.GetComponent<dotyk_koncatina>().dotyk_piest ||

            back_arm_upper.GetComponent<dotyk_koncatina>().dotyk_piest ||
            back_arm_lower.GetComponent<dotyk_koncatina>().dotyk_piest ||
            back_hand.GetComponent<dotyk_koncatina>().dotyk_piest
            )
            sup = true;

        return sup;
    }
    /// <summary>
    /// True when the torso or any leg part touches a piston. The torso counts for both halves.
    /// </summary>
    bool dotyk_spodok_piest() {
        bool sup = false;
        if (
            torso.GetComponent<dotyk_koncatina>().dotyk_piest ||

            front_leg_upper.GetComponent<dotyk_koncatina>().dotyk_piest ||
            front_leg_lower.GetComponent<dotyk_koncatina>().dotyk_piest ||
            front_foot_r.GetComponent<dotyk_koncatina>().dotyk_piest ||

            back_leg_upper.GetComponent<dotyk_koncatina>().dotyk_piest ||
            back_leg_lower.GetComponent<dotyk_koncatina>().dotyk_piest ||
            back_foot_r.GetComponent<dotyk_koncatina>().dotyk_piest
            )
            sup = true;

        return sup;

    }

}

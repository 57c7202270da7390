/*
 * Moves and animates a ragdoll character and switches it between standing, crouching or crawling
 * (cupenie 1), hanging from a konzola (vysenie), falling, lying and getting up. Update reads
 * joystick and keyboard input and starts state changes; FixedUpdate applies forces, turns the body
 * to face its direction and runs fall and get-up detection each physics step. The state lives in
 * the static flags padanie, spadnuty, vstavanie and vysenie, which other scripts can read,
 * together with cupenie and faza_fall. Transitions stiffen or slacken the hinge joints through
 * hj_target_enabled and use LeanTween to rotate the body and slide the capsule's center. Their
 * completion callbacks clear the flags, so the order of a transition is spread over timed
 * callbacks rather than done in one call. Awake must find every named body part first, because
 * later methods use those references without checks.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

using UnityEngine.UI;
using UnityEngine.Purchasing;
using System;

public class move_controller_script : MonoBehaviour {

	/// <summary>
	/// Filled only when a "Canvas/ovladanie" object exists; the joystick read in Update checks it
	/// for null.
	/// </summary>
	private _ovladanie ovladanie;
	/// <summary>
	/// Set once a saved game is detected, so _menu.nacitaj_hru and nastav_typ run only once.
	/// </summary>
	private bool typ_nastaveny;

	/// <summary>
	/// First-gameplay-frame flag that runs vyrovnaj_ragdoll and narovnaj_koncatiny a single time.
	/// </summary>
	private bool ragdoll_vyrovnana;

	/// <summary>
	/// Set in detekcia_padania when the torso drops faster than 9 units/s in fall phase 2; the next
	/// landing then marks the character mrtvy.
	/// </summary>
	[HideInInspector]
	public static bool smrt_padom;

	private PlaySound ps;

	public bool nemam_nohy;
	public bool mam_iba_jednu_ruku;

	[HideInInspector]
	public bool do_poklaku;

	public bool odpadni;

	/// <summary>
	/// Edge detector for btn02: it becomes true only when the button is up, so holding the button
	/// gives one jump or head hop, not a repeat.
	/// </summary>
	private bool btn02_released = true;
	// the up key pressed in Update, kept for the next FixedUpdate, which may not run every frame
	private bool hore_stlacene;


	/// <summary>
	/// padanie and spadnuty are set together when the body goes limp; vstavanie covers a get-up
	/// tween; vysenie covers hanging from a konzola. Tween completion callbacks clear them.
	/// </summary>
	public static bool padanie;
	public static bool spadnuty;
	public static bool vstavanie;
	public static bool vysenie;

	/// <summary>
	/// Tracks whether the joint springs are on; with a tweened change it flips only when the tween
	/// completes.
	/// </summary>
	public static bool hj_isenabled = true;
	/// <summary>
	/// Facing is shown by the root's yaw, 0 for right and 180 for left.
	/// </summary>
	public static bool facing_right = true;

	private float move;
	private float move_y;
	/// <summary>
	/// Joystick y beyond ±0.5 counts as a down or up press that changes cupenie.
	/// </summary>
	private float limit_vertical = 0.5f;

	private float vertical;

	/// <summary>
	/// Cleared by a jump so that the landing sound plays once, on the first foot contact after at
	/// least 1 s.
	/// </summary>
	private bool zvuk_po_doskoku_uz_zaznel = true;



	/// <summary>
	/// Phase string checked by value: "vlacenie" blocks aktivuj_nohy and aktivuj_chodidla;
	/// "vlacenie" and "cupenie" block changes in nastav_cupenie; "chodenie" stops the crawl push in
	/// FixedUpdate.
	/// </summary>
	public string faza_ochrnutia = "nic";

	/// <summary>
	/// Rigidbody on ragdoll_panko, the root that gets the walk forces and the rotation tweens;
	/// torso_rb is the separate torso body.
	/// </summary>
	private Rigidbody rb;
	private Rigidbody torso_rb;



	private pankoControllerScript panko_script;


	/// <summary>
	/// Copies of panko_script's suction flags, refreshed each physics step, that switch the feet's
	/// ConstantForce and colliders.
	/// </summary>
	private bool prisavka_predna2;
	private bool prisavka_zadna2;

	private ConstantForce prisavka_predna_force;
	private ConstantForce prisavka_zadna_force;

	private CapsuleCollider bc_predny;
	private CapsuleCollider bc_zadny;

	private CapsuleCollider cap;
	/// <summary>
	/// Every active object tagged "koncatina"; refresni_pole_flip reloads it, and the static
	/// nastav_typ and the joint code loop over it.
	/// </summary>
	public static GameObject[] pole_flip;

	[HideInInspector]
	public GameObject[] pole_creva;
	public List<GameObject> pole_ruky = new List<GameObject>();
	public List<GameObject> pole_nohy = new List<GameObject>();
	/// <summary>
	/// The same tag query kept from Awake, so narovnaj_koncatiny works on that set even after
	/// pole_flip is reloaded.
	/// </summary>
	private GameObject[] pole_flip_vratane_udov;

	private Transform trans;
	private Transform torso_trans;

	/// <summary>
	/// Base speed: it caps horizontal velocity (move × speed × multip) and scales the walk, hang
	/// and crawl forces.
	/// </summary>
	private float speed = 3.5f;
	private float uhol_kapsle;

	private float cas;
	private float startTime;
	private float journeyLength;

	/// <summary>
	/// Starts at 1 and a jump needs more than 1.5, so the first jump needs another 0.5 s of play
	/// time.
	/// </summary>
	private float cas_po_skoku = 1;
	private float maxSpeed = 10;

	/// <summary>
	/// Grows every physics step; once past 0.5 s, narovnaj_koncatiny runs on each step, since
	/// nothing in this class lowers it.
	/// </summary>
	private float casovac_narovnania;
	/// <summary>
	/// Empty GameObject used only as the LeanTween target of the spring tweens, so
	/// LeanTween.cancel(imaginac) stops them without touching the body's own tweens.
	/// </summary>
	private GameObject imaginac;

	private Transform front_stehno;
	private Transform back_stehno;

	private Transform front_laket;
	private Transform back_laket;

	private GameObject front_foot;
	private GameObject back_foot;

	private float opoz;

	private float casovac_cupenia;


	private float trvanie_troll;
	private bool prisavka_predna;
	private bool prisavka_zadna;

	private Animator anim;

	/// <summary>
	/// 0 means upright and 1 means crouched or crawling; nastav_cupenie clamps it to 0..1.
	/// </summary>
	public static int cupenie;

	/// <summary>
	/// While true, it blocks the return-from-hang block and standing fall detection; the delayed
	/// call in that block clears it.
	/// </summary>
	public static bool proces_goto_idle;


	public static GameObject front_hand_joint;
	public static GameObject back_hand_joint;

	public static GameObject front_hand;
	public static GameObject back_hand;

	public static GameObject head;

	private move_controller_script mc_script;
	private Transform hlava;

	/// <summary>
	/// Helper object that is active only while crawling; its Rigidbody is pushed in place of the
	/// body when the character has no legs or only one arm.
	/// </summary>
	public static GameObject cupacik;
	public static Rigidbody cupacik_rb;


	private float trvanie_vysenia;
	private bool naspatovnik;

	public bool mrtvy;

	public static bool zostan_stat;

	/// <summary>
	/// Fall phase: 0 is none, 1 means the fall height passed vyska_faza1 and 2 means it passed
	/// vyska_faza2. Phase 2 also drops the root mass from 10 to 0.1.
	/// </summary>
	private int faza_fall;
	/// <summary>
	/// Countdown of still time before a get-up; the zaloha copy restores it whenever the torso
	/// moves.
	/// </summary>
	public static float trvanie_odpadnutia;
	private float trvanie_odpadnutia_zaloha;


	/// <summary>
	/// LeanTween id of the delayed spring reset queued by skok; chyt_sa cancels it so grabbing a
	/// ledge is not undone.
	/// </summary>
	private int id;

	/// <summary>
	/// Alternates the two footstep clips.
	/// </summary>
	private bool krok1 = true;


	/// <summary>
	/// Resolves every body part by scene path or tag. A missing name makes GameObject.Find return
	/// null, and the next GetComponent call throws, so the hierarchy names must match.
	/// </summary>
	void Awake() {

		// Statics outlive a scene load, so they are reset here before this character uses them.
		cupenie = 0;


		if (GameObject.Find("Canvas/ovladanie") != null) {
			
			ovladanie = GameObject.Find("Canvas/ovladanie").GetComponent<_ovladanie>();


		}

        hj_isenabled = true;
		facing_right = true;
		padanie = false;
		spadnuty = false;
		vstavanie = false;
		vysenie = false;

		prisavka_predna_force = GameObject.Find ("front_foot_r").GetComponent<ConstantForce> ();
		prisavka_zadna_force = GameObject.Find ("back_foot_r").GetComponent<ConstantForce> ();

		panko_script = GameObject.Find ("animacia_panko").GetComponent<pankoControllerScript> ();

		bc_predny = GameObject.Find ("front_foot_r").GetComponent<CapsuleCollider> ();
		bc_zadny = GameObject.Find ("back_foot_r").GetComponent<CapsuleCollider> ();

		anim = GameObject.Find ("animacia_panko").GetComponent<Animator> ();



		pole_flip = GameObject.FindGameObjectsWithTag ("koncatina");
		pole_flip_vratane_udov = GameObject.FindGameObjectsWithTag ("koncatina");

		// The tag search runs before the parents are deactivated, because FindGameObjectsWithTag
		// skips inactive objects; the array keeps the references for later.
		pole_creva = GameObject.FindGameObjectsWithTag ("ud");
		foreach (GameObject item in pole_creva) {
			item.transform.parent.gameObject.SetActive(false);
		}

		torso_trans = GameObject.Find ("torso").GetComponent<Transform> ();
		torso_rb = GameObject.Find ("torso").GetComponent<Rigidbody> ();

		// Created here so the spring tweens have their own target.
		imaginac = new GameObject ();

		head = GameObject.Find ("ragdoll_panko" + "/head");

		pole_ruky.Add (GameObject.Find ("ragdoll_panko" + "/front_arm_lower"));
		pole_ruky.Add (GameObject.Find ("ragdoll_panko" + "/front_arm_upper"));
		pole_ruky.Add (GameObject.Find ("ragdoll_panko" + "/back_arm_lower"));
		pole_ruky.Add (GameObject.Find ("ragdoll_panko" + "/back_arm_upper"));
		pole_nohy.Add (GameObject.Find ("ragdoll_panko" + "/front_leg_lower"));
		pole_nohy.Add (GameObject.Find ("ragdoll_panko" + "/front_foot_r"));
		pole_nohy.Add (GameObject.Find ("ragdoll_panko" + "/back_leg_lower"));
		pole_nohy.Add (GameObject.Find ("ragdoll_panko" + "/back_foot_r"));

		front_stehno = GameObject.Find ("ragdoll_panko" + "/front_leg_upper").transform;
		back_stehno = GameObject.Find ("ragdoll_panko" + "/back_leg_upper").transform;

		front_laket = GameObject.Find ("ragdoll_panko" + "/front_arm_lower").transform;
		back_laket = GameObject.Find ("ragdoll_panko" + "/back_arm_lower").transform;

		front_foot = GameObject.Find ("ragdoll_panko" + "/front_foot_r");
		back_foot = GameObject.Find ("ragdoll_panko" + "/back_foot_r");

		trans = GameObject.Find ("panko/ragdoll_panko").GetComponent<Transform> ();
		rb = trans.GetComponent<Rigidbody> ();
		cap = trans.GetComponent<CapsuleCollider> ();
		hlava = trans.Find ("head");
		// ps is set only when the head has a "gramec" child; the sound calls below use ps
		// directly.
		if (hlava.Find ("gramec") != null) {
			ps = hlava.Find ("gramec").GetComponent<PlaySound> ();
		}

		front_hand = GameObject.Find ("ragdoll_panko" + "/front_hand").gameObject;
		back_hand = GameObject.Find ("ragdoll_panko" + "/back_hand").gameObject;

		// Hand joints stay inactive until chyt_sa attaches them to a konzola.
		front_hand_joint = GameObject.Find ("ragdoll_panko" + "/front_hand_joint").gameObject;
		back_hand_joint = GameObject.Find ("ragdoll_panko" + "/back_hand_joint").gameObject;
		front_hand_joint.SetActive (false);
		back_hand_joint.SetActive (false);

		mc_script = trans.GetComponent<move_controller_script> ();

		front_foot = GameObject.Find ("ragdoll_panko" + "/front_foot_r").gameObject;
		back_foot = GameObject.Find ("ragdoll_panko" + "/back_foot_r").gameObject;

		torso_rb = GameObject.Find ("torso").GetComponent<Rigidbody> ();



		// Found before it is deactivated, since GameObject.Find does not return inactive objects.
		cupacik= GameObject.Find ("cupacik");
		cupacik_rb = cupacik.GetComponent<Rigidbody> ();

		cupacik.SetActive (false);


		// Turns the springs on at once (spring 1000, damper 60, limits on) so the ragdoll starts
		// upright.
		hj_target_enabled (true, 0, false);



	}



	void Update() {
		
		cas += Time.deltaTime;

		// Checked every frame until a save exists, then the saved type is loaded and applied to
		// each limb once.
		if (!typ_nastaveny) {
		
			if (_menu.hra_ulozena == true || PlayerPrefs.HasKey("levelka")) {
			
				typ_nastaveny = true;

				_menu.nacitaj_hru ();
				nastav_typ ();
			
			}
		
		}

		// In the menu scene the character is not driven by input.
		if (SceneManager.GetActiveScene().name == "_menu") {
			
			return;
		
		}

		if (ragdoll_vyrovnana == false) {
			
			ragdoll_vyrovnana = true;

			vyrovnaj_ragdoll ();
			narovnaj_koncatiny ();




		}







		// Horizontal stick drives walking; its y goes to both move_y (hang climbing) and vertical
		// (crouch, stand, walk gating).
		if (ovladanie != null) {


			move = ovladanie.joystick01_vec ().x;
			move_y = ovladanie.joystick01_vec ().y;

			vertical = ovladanie.joystick01_vec().y;

		}
		if (ovladanie.btn02_down == false) {
			btn02_released = true;
		}
		// While _game.well_done_vybehlo is set and the character is alive, all stick input is
		// zeroed.
		if (_game.well_done_vybehlo  && mrtvy == false) {

			move = 0;
			move_y = 0;
			vertical = 0;
			
		}
	
		// Latched here and consumed by FixedUpdate, which clears it after use, so a key press seen
		// between physics steps is not lost.
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			hore_stlacene = true;
		}
		// Death switches to a pure ragdoll once: capsule off, springs off, animator off, and Z
		// rotation free. The early return skips all input handling from then on.
		if (mrtvy == true) {
			cap.enabled = false;
			if (anim.enabled == true) {
				hj_target_enabled (false, 0, false);
				anim.enabled = false;
				rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
			}
			return;
		}


		if (padanie == false &&

			spadnuty == false &&
			vstavanie == false

			) {

			if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("panko01_vstavanie") &&
				vysenie == false
			) {

				// Walk animation runs only for a mostly horizontal stick (|x| > 0.5, |y| < 0.8)
				// with springs on; the value set is always 1.
				if (Mathf.Abs (vertical) < 0.8f && Mathf.Abs (move) > 0.5f
					&& hj_isenabled && vstavanie == false && spadnuty == false && padanie == false

				   ) {
					anim.SetFloat ("Speed", Mathf.Sign (1f) * 1f);

				}
				else {
				
					anim.SetFloat ("Speed", 0);

				}

				if (!_game.well_done_vybehlo) {

					// A held stick keeps adding one, but nastav_cupenie clamps 2 back to 1 and
					// returns before acting, so only the step from 0 to 1 crouches.
					if (Input.GetKeyDown (KeyCode.DownArrow) || vertical < -1 * limit_vertical) {
						cupenie++;
						nastav_cupenie ();

					}



					// A jump needs the button released since the last jump, an upright pose, a
					// foot out of contact for less than 0.5 s, and more than 1.5 s since the last
					// jump. Clearing btn02_down consumes the press.
					if (Input.GetKeyDown (KeyCode.UpArrow) || ovladanie.btn02_down) {

						if (btn02_released == true && cupenie == 0) {

							if (back_foot.GetComponent<dotyk_koncatina> ().cas_nedotyku < 0.5f || front_foot.GetComponent<dotyk_koncatina> ().cas_nedotyku < 0.5f) { //toto spravi delay
								if (cas_po_skoku > 1.5f) {
									ovladanie.btn02_down = false;
									btn02_released = false;
									skok ();
									cas_po_skoku = 0f;
									zvuk_po_doskoku_uz_zaznel = false;
								}

							}


						}

					}

					cas_po_skoku = cas_po_skoku + Time.deltaTime;

					if (cas_po_skoku > 1f) {
						if (front_foot.GetComponent<dotyk_koncatina> ().dotyk == true || back_foot.GetComponent<dotyk_koncatina> ().dotyk == true) {

							if (zvuk_po_doskoku_uz_zaznel == false) {

								ps.zahraj_shot("telo_hit01");
								zvuk_po_doskoku_uz_zaznel = true;
							}
						}

					}


					// Up lowers cupenie; from 1 to 0 the character stands, and from 0 the clamp
					// turns -1 back into 0 with no action. Up can also start a jump in the same
					// frame.
					if (Input.GetKeyDown (KeyCode.UpArrow) || vertical > limit_vertical) {

						if (faza_ochrnutia != "cupenie" &&
							faza_ochrnutia != "vlacenie"
						) {
							cupenie--;
							nastav_cupenie ();
						}

					}

				}

			}
		

		}//padanie

		// While hanging, pose_down pushes move_y to 1 for the climb force; down or a fresh button
		// press lets go. The climb starts when the front hand joint is more than 1.8 units from
		// the head in x, the root angle reads above 70 and the hang has lasted over 0.5 s.
		if (vysenie) {

			if (ovladanie.pose_down) {
				move_y = 1;
			}
			if (Input.GetKeyDown (KeyCode.DownArrow) || (ovladanie.btn02_down
				&& btn02_released == true
			)) {
				pusti_sa ();
			}
			float vzd_x = Mathf.Abs (front_hand_joint.transform.position.x - hlava.position.x);
			if (vzd_x > 1.8f) {
				if (Mathf.Abs (trans.eulerAngles.z) > 70 && trvanie_vysenia > 0.5f) {
					vysplhaj_sa ();
				}
			}
		}

	}

	void FixedUpdate() {

		// The grab request from panko_script is consumed here, so chyt_sa runs once per request
		// and on the physics step.
		if (panko_script.chytenie_sa == true) {

			panko_script.chytenie_sa = false;
			chyt_sa ();


		}






		// The failed_vybehlo check makes failed_prid run only on the first dead step, and not
		// after a level is already done.
		if (mrtvy == true && _game.failed_vybehlo == false && _game.well_done_vybehlo == false) {

			Camera.main.GetComponent<_game> ().failed_prid ();
			hj_target_enabled (false, 0, false);
}
		if (mrtvy == true) {

			if (cupacik.activeSelf == true) {
				cupacik.SetActive (false);
			}
		}




		anim.SetFloat ("Speed_y", rb.velocity.y);

		// With the head off the body, the player steers the head: torque of -12 × move, a push of
		// 5 × move while |vx| < 5, and a hop of 200 up plus velocity 2 when it touches ground and
		// the button was released.
		if (mrtvy == true && head.GetComponent<napatie_skript> ().mimo_tela == true) {

			hlava.GetComponent<Rigidbody> ().AddTorque (new Vector3(0, 0, move*-12));

			if (Mathf.Abs(hlava.GetComponent<Rigidbody> ().velocity.x) < 5 ){

				hlava.GetComponent<Rigidbody> ().AddForce (Vector3.right * 5 * move);
			}


			if (hore_stlacene || ovladanie.btn02_down) {

				if (hlava.GetComponent<dotyk_koncatina> ().dotyk == true) {

					if (btn02_released == true) {


						btn02_released = false;
						hlava.GetComponent<Rigidbody> ().AddForce (Vector3.up * 200);
						hlava.GetComponent<Rigidbody> ().velocity = Vector3.up * 2;
					}

				}

			}

		



		}
		// Cleared every physics step so one key press acts once.
		hore_stlacene = false;
	
		// Plays the return from the pustenie animation when no fall or crawl is under way.
		// naspatovnik blocks re-entry until the 1.2 s turn back to 0 ends. The capsule center
		// slides to (0,-1.88,0) over 1.5 s after 0.5 s, and legs and feet become solid again at
		// 0.8 s.
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("panko01_pustenie") &&
			proces_goto_idle == false &&
			cupenie == 0 &&
			detektor_padu_skript.vyska_padu < detektor_padu_skript.vyska_faza1 &&
			spadnuty == false &&
			padanie == false &&
			vstavanie == false &&
			naspatovnik == false &&
			vysenie == false

		) { //vraciame sa hore ale som zavesny a este nic nesahame, treba sa pockat na to,
		//ked sa totiz hned zavola goto_idle, tak ho to bude tahat k idle zaraz dole, co netreba.


			naspatovnik = true;
			rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
			LeanTween.cancel (trans.gameObject);
			anim.SetTrigger ("goto_pustenie_idle");

			LeanTween.cancel (trans.gameObject);
			cap.center = Vector3.zero;
			LeanTween.rotateZ (trans.gameObject, -0, 1.2f).setDelay (0f).setOnComplete (()  =>

				{
					naspatovnik = false;
				});

				LeanTween.value (trans.gameObject, cap.center, new Vector3(0, -1.88f, 0), 1.5f).setDelay(0.5f).setOnUpdate(
					(Vector3 val) => {
					cap.center = val;
				}).setOnComplete(
					() => {
				});


				LeanTween.delayedCall (0.8f, () => {
					print("geodude");


					aktivuj_nohy (true);
					aktivuj_chodidla (true);



					rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;


					proces_goto_idle = false;

				});
			} // vraciame sa hore





		if (vysenie == true) {
			
			trvanie_vysenia += Time.deltaTime;


		} else {
		
			trvanie_vysenia = 0;

		}





		casovac_narovnania += Time.deltaTime;
		if (casovac_narovnania > 0.5f) {
			narovnaj_koncatiny ();
		}


		// Climb while hanging: the push applies only while |vy| is below |move_y × speed / 2|, for
		// example 1.75 at move_y 1, with a relative force of (70, 350, 0). The torque acts on the
		// quaternion's z part, not on degrees.
		if (vysenie == true) {

			if (Mathf.Abs (rb.velocity.y) < Mathf.Abs (move_y * speed / 2f)) {

				rb.AddRelativeForce (new Vector3 (move_y * speed* 20, move_y * speed * 100, 0));

				if (rb.rotation.z > 0) {
				
					rb.AddTorque (new Vector3 (0, 0, rb.rotation.z * -10));
				
				}

			}


		}
		if (cupenie == 1) {

			casovac_cupenia += Time.deltaTime;
		} else {
		
			casovac_cupenia = 0;

		}
		// After 3 s crouched, or when odpadni is set, a torque of (290 − z) × 2 turns the root
		// toward 290°, for example 80 at z = 250; vlacenie applies it twice. Below 210°, or with
		// odpadni, the body collapses limp and the legs become solid.
		if (cupenie == 1 && vysenie == false && mrtvy == false) {

			if (casovac_cupenia > 3 || odpadni == true) {


				if(vstavanie == false) {

					rb.AddRelativeTorque (new Vector3 (0, 0, 290 - rb.rotation.eulerAngles.z) * 2f);

					if (faza_ochrnutia == "vlacenie") {
						
						rb.AddRelativeTorque (new Vector3 (0, 0, 290 - rb.rotation.eulerAngles.z) * 2f);

					}

					if (rb.rotation.eulerAngles.z < 210 || odpadni == true) {

						odpadni = false;

						print ("spadnutie pri cupeni - pri nakloneni");

						casovac_cupenia = 0;

						rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
						hj_target_enabled (false, 0, false);
						padanie = true;
						spadnuty = true;

						aktivuj_nohy (true);
						cupacik.SetActive (false);
					
					}

				}


			}

		}


		if (padanie == false &&

			vstavanie == false &&
			mrtvy == false

		) {

			if(move != 0)
			{


				// multip 0.7 lowers the speed cap while crouched; multip2 0.6 weakens the push
				// while hanging.
				float multip = 1;
				if (cupenie == 1) {
					multip = 0.7f;
				}

				float multip2=1;
				if (vysenie == true) {
					multip2 = 0.6f;
				}
				
				if(!anim.IsInTransition(0))
				{

					// doskoku is the upward part of the push: 150 by default and 500 when nearly
					// still vertically (|vy| < 0.25). It is 150 crouched and 50 without legs; the
					// legless value wins because it is checked last.
					float aa = Mathf.Abs (rb.velocity.y); // ak sa dostatocne nehybe v strede tak pribrzdi telo
					float doskoku = 150;

					if (aa < 0.25f) {

						doskoku = 500;

						if (cupenie == 1) {

							doskoku = 150;

						}
						if (nemam_nohy == true)  {
						
							doskoku = 50;
						
						}



					}

					bool pohyb_hotovy = false;

					// Upright walking adds (350 × move × multip2, doskoku) only while |vx| is
					// under the cap, for example 3.5 at move 1. Hanging instead swings the torso
					// with 525 × move × multip2.
					if (cupenie == 0 || vysenie == true) {



						if (Mathf.Abs (vertical) < 0.8f && Mathf.Abs (move) > 0.5f) {
				
			

							if (vysenie == false) {

								if (Mathf.Abs (rb.velocity.x) < Mathf.Abs (move * speed * multip)) {
							

									rb.AddForce (new Vector3 (move * speed * 100 * multip2, doskoku, 0));
							

							

								}

							} else {
						
								//vis po lane
								torso_rb.AddForce (new Vector3 (move * speed * 150 * multip2, 0, 0));


							}
							pohyb_hotovy = true;
						}


					}

					// Crawling push, used when the walk branch did not run. One arm cuts the cap
					// to 0.25 × speed × move, for example 0.875 at move 1. Without legs or with
					// one arm, cupacik is pushed while its vy ≤ 2.
					if (pohyb_hotovy == false && cupacik.activeSelf == true && faza_ochrnutia != "chodenie") { // ak som odpadnuty ale idem osetrit seba alebo kamaraata v cupeni




						if (mam_iba_jednu_ruku) {
							multip = 0.25f;
						}
					 if ( Mathf.Abs (rb.velocity.x) < Mathf.Abs (move * speed* multip)) {

						if (nemam_nohy == false) {
							rb.AddForceAtPosition (new Vector3 (move * speed * 50 * multip2, doskoku, 0), rb.position - Vector3.up * 0);
						}






						if (nemam_nohy == true || mam_iba_jednu_ruku == true) {
							if (cupacik_rb.velocity.y <= 2) {
								cupacik_rb.AddForce (new Vector3 (move * speed * 50 * multip2, doskoku, 0));
							}
						}



					}
					}







				}//if not is in transition

				if (mrtvy == false && vysenie == false) {

					if (anim.GetCurrentAnimatorStateInfo (0).IsName ("panko01_pustenie") == false) {


						if (anim.GetCurrentAnimatorStateInfo (0).IsName ("panko01_hang") == false) {

							if (Mathf.Abs (move) > 0.25f) {

								// Turns only when the stick points against the rounded yaw, 180
								// while moving right or 0 while moving left. Limb constraints are
								// lifted during the turn so the flipped root drags them along.
								if ((move > 0f && Mathf.Round (rb.transform.eulerAngles.y) == 180) ||

									(move < 0f && Mathf.Round (rb.transform.eulerAngles.y) == 0)
								) {



									facing_right = (facing_right == true) ? false : true;
									nastav_facing_offset ();


									foreach (GameObject tag_obj in pole_flip) {

										tag_obj.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;

									}

									if (facing_right == false) {





										rb.transform.eulerAngles = new Vector3 (0, 180, rb.transform.eulerAngles.z);

										// While crouched with legs, the root also shifts one unit
										// in the new direction.
										if (cupenie == 1 && nemam_nohy == false) {


											rb.transform.position += new Vector3 (-1, 0, 0);
										}



									} else {

										rb.transform.eulerAngles = new Vector3 (0, 0, rb.transform.eulerAngles.z);
										if (cupenie == 1 && nemam_nohy == false) {

											rb.transform.position += new Vector3 (1, 0, 0);
										}

									}
									// Limbs get Z position frozen again; feet additionally keep X
									// and Y rotation frozen.
									foreach (GameObject tag_obj in pole_flip) {

										tag_obj.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionZ;

										if (tag_obj.name.IndexOf ("foot") > -1) {
											tag_obj.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;

										}

									}




								}//if ak sa ide opacnym smerom, zrozumel??






							} // ak sa hyble dost
						}
					}

				}//if not mrtvy, not vysenie





			}


			// Balance-loss detection runs only upright and outside the crawl, jump, release and
			// hang animations.
			if (cupenie == 0) {

				if (anim.GetCurrentAnimatorStateInfo (0).IsName ("panko01_crawl") == false) {
					if (anim.GetCurrentAnimatorStateInfo (0).IsName ("panko01_skok") == false) {
						if (anim.GetCurrentAnimatorStateInfo (0).IsName ("panko01_pustenie") == false) {
							if (anim.GetCurrentAnimatorStateInfo (0).IsName ("panko01_hang") == false &&
								proces_goto_idle == false && vysenie == false) {
								detekcia_spadnutia ();
							}
						}
					}
				}
			}

			//prisavky na chodidla a colidery
			prisavka_predna2 = panko_script.prisavka_predna;
			prisavka_zadna2 = panko_script.prisavka_zadna;

			prisavka_predna_force.enabled = prisavka_predna2;
			prisavka_zadna_force.enabled = prisavka_zadna2;


			bc_predny.enabled = true;
			bc_zadny.enabled = true;
			if (vstavanie == false && spadnuty == false && padanie == false) {


				if (anim.GetCurrentAnimatorStateInfo (0).IsName ("panko01_walk")) { // ak sa hybe v strede
					bc_predny.enabled = prisavka_predna2;
					bc_zadny.enabled = prisavka_zadna2;
					cap.enabled = true;
				} else {
					bc_predny.enabled = true;
					bc_zadny.enabled = true;
					cap.enabled = true;
				}
			} else {
				bc_predny.enabled = true;
				bc_zadny.enabled = true;
			}




		}


		// These run on every physics step, even while falling or getting up.
		detekcia_padania ();
		detekcia_vstavania ();


	}



	void detekcia_padania() {

		// The root is heavy (10) until phase 2, then nearly weightless (0.1).
		if (faza_fall < 2) {
			rb.mass = 10;
		} else {
			rb.mass = 0.1f;
		}

		// Entering phase 1 disables the capsule. A crouched body plays the release animation and,
		// outside vlacenie, sets odpadni so it collapses.
		if (detektor_padu_skript.vyska_padu > detektor_padu_skript.vyska_faza1 && faza_fall == 0) {
			faza_fall = 1;
			print ("faza_fall = " + faza_fall);



			if (cupenie == 1) {
				// padne cele telo na ruky
				anim.Play ("panko01_pustenie");
				ps.zahraj_shot ("telo_hit01");
			}


			cap.center = new Vector3 (0, 0, 0);
			cap.enabled = false;
			if (cupenie == 1 && faza_ochrnutia != "vlacenie") {
				odpadni = true;
			}
		}


		// Only a phase-2 fall faster than -9 marks death by falling; the guard makes it start the
		// 90° turn and falling sound once.
		float aa = torso_rb.velocity.y;
		if (aa < -9 && faza_fall == 2 && smrt_padom == false) { //rychle padanie, na zemi moze padnut velmi rychlo
			smrt_padom = true;
			print ("smrt_padom = true;");

			LeanTween.rotateZ (gameObject, 90f, 1f);
			zahraj_falling ();

		}
		// Phase 2 goes limp with a 2 s still time before get-up; the hurt sound plays only for the
		// slower falls that are not fatal.
		if (detektor_padu_skript.vyska_padu > detektor_padu_skript.vyska_faza2 && faza_fall == 1) {
			print ("faza_fall = 2 - rychlost padania = " + aa);
			faza_fall = 2;

			// padne pod seba, zistime typ padu podla rychlosti spadnutia
			if (aa > -9) {
				zahraj_hurt ();	
			}
			nastav_trvanie_odpadnutia (2);

			rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
			hj_target_enabled (false, 0, false);
			padanie = true;
			spadnuty = true;

			anim.Play ("panko01_idle");
		}

		if (faza_fall == 1) {

			// An upward torso speed in phase 1 cancels the fall back to phase 0 and plays the
			// release animation.
			if (torso_rb.velocity.y > 0) { // padalief1 a naraz vel y sa stane kladnou, 		//pripad anomalie - tahal sa za klieste a potom ich pustil a zacal visiet naspat na konzole
				LeanTween.value (trans.gameObject, cap.center, new Vector3 (0, -1.88f, 0), 0.4f).setDelay (0).setOnUpdate (
					(Vector3 val) => {
					});

				faza_fall = 0;


				if (cupenie == 0) {
					anim.Play ("panko01_pustenie");
					ps.zahraj_shot ("telo_hit01");
				}
				if (cupenie == 1) {
					// padne cele telo na ruky
					anim.Play ("panko01_pustenie");
					ps.zahraj_shot ("telo_hit01");
				}

			}

		}

		if (faza_fall == 2) {

			// The first upward torso speed in phase 2 counts as the landing. A fatal fall sets
			// mrtvy and the zivot values of the head, front elbow and front thigh.
			if (torso_rb.velocity.y > 0) {
				faza_fall = 0;
				zastav_falling ();
				zahraj_hurt ();
				zahraj_telo_hit ();
				if (smrt_padom == true) {
					zahraj_kost ();
					mrtvy = true;
					hlava.GetComponent<napatie_skript> ().zivot = 5f;
					front_laket.GetComponent<napatie_skript> ().zivot = 0f;
					front_stehno.GetComponent<napatie_skript> ().zivot = 0f;





				}
			}

		}
	}



	void detekcia_spadnutia() { 

		if (vstavanie == true) { // rob to len ked nevstavas

			return;

		}
		if (vysenie == true) { // rob to len ked nevisis

			return;

		}

		// uhol is the horizontal gap between the feet midpoint and the torso origin. Feet at x 0
		// and 1 give 0.5; a torso at 2 gives 1.5, above 1.4, so the body falls.
		float ss = 0.5f * (bc_predny.transform.position.x + bc_zadny.transform.position.x);
		float ss2 = torso_trans.TransformPoint (0, 0, 0).x;

		float uhol = Mathf.Abs (ss - ss2);

		uhol_kapsle = trans.rotation.eulerAngles.z; // ak je velky, padol som
		if (
			(

			uhol > 1.4f && //krcim sa
			padanie == false && cupenie == 0

				) //spadneme ked narovnam koncatinu v casovani ked je telo nakulate											
			|| (


				uhol > 0.3f && //krcim sa
				padanie == false && cupenie == 0 &&
				hlava.GetComponent<dotyk_koncatina> ().dotyk == true


			)

			|| odpadni == true

		) {

			// Cancels the root's running tweens so a get-up or rotation does not fight the
			// collapse.
			LeanTween.cancel(trans.gameObject); 
			cap.center = Vector3.zero;
			print ("spadol som......");
			vyhodnot_dovod (uhol);
			odpadni = false;
			zahraj_hurt_odpadni ();

			cupacik.SetActive (false);
			rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
			padanie = true;
			spadnuty = true;
			hj_target_enabled (false, 0, false);
			// A head already on the ground, without zostan_stat, or a do_poklaku request, sets
			// cupenie to 1 so the later get-up goes into the crawl.
			if (head.GetComponent<dotyk_koncatina> ().dotyk == true &&
				zostan_stat == false) { //sam od seba
				cupenie = 1;
			}

			if (do_poklaku == true) {

				cupenie = 1;
				do_poklaku = false;


			}


		}





	}



	/// <summary>
	/// Sets both the countdown and the value it is restored to when the torso moves again.
	/// </summary>
	void nastav_trvanie_odpadnutia(float trvanie) {
	
		trvanie_odpadnutia = trvanie;
		trvanie_odpadnutia_zaloha = trvanie;
	
	}




	void detekcia_vstavania() { //detekcia musi byt drolenta
		if (spadnuty == false) {
			return;
		}

		if (mrtvy == true) {

			return;
		}


		// The countdown runs only while the torso speed is under 0.1; any motion restores the full
		// value, so 2 s means 2 s of unbroken stillness. Falls from detekcia_spadnutia set no
		// duration, and with zaloha at 0 they get up as soon as the torso is still.
		if (torso_rb.velocity.magnitude < 0.1f) {

			trvanie_odpadnutia -= Time.deltaTime;
			if (trvanie_odpadnutia <= 0) {

				trvanie_odpadnutia = 0;
			}

		}
		else {
		
			trvanie_odpadnutia = trvanie_odpadnutia_zaloha;
		
		}


		if (cupenie == 0) { // 1 obycajny pad
			// Standing get-up. The root turns back to 0 over 1.5 s after 0.5 s, then plays idle.
			// The capsule center slides to (0,-1.88,0) over 1 s after 2 s, and only that
			// completion clears vstavanie, spadnuty and padanie. Springs ramp back over 0.7 s
			// after 0.8 s.
			if (torso_rb.velocity.magnitude < 0.2f   &&  trvanie_odpadnutia == 0 && vstavanie == false) { // wake motherfuker

				zastav_falling ();
				padanie = false;
				rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;

				LeanTween.rotateZ (trans.gameObject, 0, 1.5f).setDelay (0.5f).setOnComplete (() => {
					anim.SetTrigger ("goto_idle");
					anim.Play ("panko01_idle");
					print("goto_idle");
					aktivuj_chodidla (true);
				});

				LeanTween.value (trans.gameObject, cap.center, new Vector3(0, -1.88f, 0), 1f).setOnUpdate(
					(Vector3 val) => {
						cap.center = val;
					}).setDelay(2).setOnComplete(()  =>
						{
							rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
							vstavanie = false;
							spadnuty = false;
							padanie = false;
						});


				vstavanie = true;
				anim.SetTrigger ("vstavaj");
				aktivuj_nohy (true);
				aktivuj_chodidla (true);
				faza_fall = 0;


				LeanTween.delayedCall (0.8f, () => {
					hj_target_enabled (true, 0.7f, false);


				});
				nastav_trvanie_odpadnutia (0);
			}
		}


		if (cupenie == 1) { // 2 pad na crawl
			// Crawl get-up: the root turns to 290° over 2 s and the legs turn into triggers during
			// it. The capsule center moves to (1.15,0,0) after 1 s; on completion cupacik turns
			// on, the flags clear and the center returns to zero. Springs ramp over 1 s after 1 s.
			if (torso_rb.velocity.magnitude < 0.2f  &&  trvanie_odpadnutia == 0 && vstavanie == false && vysenie == false) { // wake motherfuker
				zastav_falling ();
				hj_target_enabled (false, 0, false);
				anim.Play ("panko01_crawl", 0, 0f); // 0f je od 0 po 1


				rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
				LeanTween.rotateZ (trans.gameObject, 290, 2f).setDelay (0f).setOnComplete (() => { 

					aktivuj_nohy (true);
					rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;});


				LeanTween.value (trans.gameObject, cap.center, new Vector3(1.15f, 0, 0), 1f).setOnUpdate(
					(Vector3 val) => {
						casovac_cupenia = 0;
						cap.enabled = true;
						cap.center = val;




					}).setDelay(1).setOnComplete(()  =>
						{
							cupacik.SetActive (true);
							vstavanie = false;
							spadnuty = false;
							padanie = false;
							cap.center = Vector3.zero;

						});


				vstavanie = true;


				aktivuj_nohy (false);


				faza_fall = 0;
				//nevstany



				LeanTween.delayedCall (1f, () => {
					hj_target_enabled (true, 1, false);
				});

				nastav_trvanie_odpadnutia (0);



			}

		}







	}



	/// <summary>
	/// zap turns the springs on or off, cas_hj 0 makes the change instant and any other value
	/// tweens it, and tuhe picks the stiffer 800/220 pair over 1000/60. A joint is changed only
	/// when it has both HingeJointTarget and HingeJoint.
	/// </summary>
	public void hj_target_enabled(bool zap, float cas_hj, bool tuhe) {

		float off_spring = 1000;

		float off_damping = 60;

		if (tuhe == true) {
			off_spring = 800;

			off_damping = 220;
		}
		// An instant change cancels any spring tween still running so it cannot overwrite the new
		// values.
		if (cas_hj == 0) {

			LeanTween.cancel (imaginac);

		}
		if (zap == false) {

			cap.center = new Vector3 (0, 0, 0);

		}
		foreach (GameObject go in pole_flip) {



			HingeJointTarget hj_target = go.GetComponent<HingeJointTarget> ();
			HingeJoint hj = go.GetComponent<HingeJoint> ();
			if (hj_target != null) {
				if (hj != null) {
					if (cas_hj == 0) {
						if (zap == true) {
							hj.useLimits = true;


							// JointSpring is a struct, so it is copied, changed and assigned back.
							// In the tweened branches both lambdas capture the same spr copy, so
							// spring and damper updates combine.
							JointSpring spr = hj.spring;
							spr.spring = off_spring;
							spr.damper = off_damping;
							hj.spring = spr;


							hj_isenabled = true;
						}

						if (zap == false) {
							JointSpring spr = hj.spring;
							spr.spring = 0;
							spr.damper = 0;
							hj.spring = spr;


							hj_isenabled = false;

						}


					}
					if (cas_hj != 0) {
						if (zap == true) {





							hj.useLimits = true;


							JointSpring spr = hj.spring;





							LeanTween.value (imaginac, spr.spring, off_spring, cas_hj).setOnUpdate (

								(float val) => {
									spr.spring = val;

									if (hj != null) {
										hj.spring = spr;

									}




								});
							LeanTween.value (imaginac, spr.damper, off_damping, cas_hj).setOnUpdate (

								(float val) => {
									spr.damper = val;

									if (hj != null) {
										hj.spring = spr;

									}




								}).setOnComplete (
									() => {
										hj_isenabled = true;
									});






						}

						// Tweened turn-off always lasts 1 s, whatever cas_hj is; hj_isenabled
						// changes only when the damper tween ends.
						if (zap == false) {
							JointSpring spr = hj.spring;





							LeanTween.value (imaginac, spr.spring, 0, 1f).setOnUpdate (

								(float val) => {
									spr.spring = val;

									if (hj != null) {
										hj.spring = spr;

									}




								});
							LeanTween.value (imaginac, spr.damper, 0, 1f).setOnUpdate (

								(float val) => {
									spr.damper = val;

									if (hj != null) {
										hj.spring = spr;
									}




								}).setOnComplete (
									() => {
										hj_isenabled = false;
									});

						}

					}
				}
			}


		}





	}

	/// <summary>
	/// Keeps the ragdoll in the 2D plane: each limb gets z = 0 and a yaw of 0 or 180, matching
	/// facing_right for limbs and the root. "ud" objects snap to 180 when their yaw is within
	/// 160–200, otherwise to 0.
	/// </summary>
	private void narovnaj_koncatiny() {


		foreach (GameObject tag_obj in pole_flip_vratane_udov)
		{
			if(tag_obj.tag != "ud") {


				Vector3 posun = tag_obj.transform.position;
				posun.z = 0;
				tag_obj.transform.position = posun;
				Quaternion rot = tag_obj.transform.rotation;

				if (facing_right == true) {

					tag_obj.transform.rotation = Quaternion.Euler (0, 0, tag_obj.transform.eulerAngles.z);
					trans.rotation = Quaternion.Euler (0, 0, trans.transform.eulerAngles.z);
				} else {
					tag_obj.transform.rotation = Quaternion.Euler (0, 180, tag_obj.transform.eulerAngles.z);
					trans.rotation = Quaternion.Euler (0, 180, trans.transform.eulerAngles.z);
				}

			}







			if(tag_obj.tag == "ud") {


				Vector3 posun = tag_obj.transform.position;
				posun.z = 0;
				tag_obj.transform.position = posun;
				Quaternion rot = tag_obj.transform.rotation;

				if (tag_obj.transform.eulerAngles.y > 160 && tag_obj.transform.eulerAngles.y < 200) {

					tag_obj.transform.rotation = Quaternion.Euler (0, 180, tag_obj.transform.eulerAngles.z);
				} else {
					tag_obj.transform.rotation = Quaternion.Euler (0, 0, tag_obj.transform.eulerAngles.z);

				}
				tag_obj.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;


			}





		}

		foreach (GameObject tag_obj in pole_creva)
		{

			Vector3 posun = tag_obj.transform.position;
			posun.z = 0;
			tag_obj.transform.position = posun;
			Quaternion rot = tag_obj.transform.rotation;

			if (tag_obj.transform.eulerAngles.y > 160 && tag_obj.transform.eulerAngles.y < 200) {

				tag_obj.transform.rotation = Quaternion.Euler (0, 180, tag_obj.transform.eulerAngles.z);
			} else {
				tag_obj.transform.rotation = Quaternion.Euler (0, 0, tag_obj.transform.eulerAngles.z);
			}
			tag_obj.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;

		}


	}

	/// <summary>
	/// isTrigger true makes the arm colliders pass through geometry; false makes them solid again.
	/// </summary>
	public void aktivuj_ruky(bool aktivuj) {

		foreach (GameObject tag_obj in pole_ruky) {
			if (tag_obj.tag != "ud") {
				if (aktivuj == false) {
					tag_obj.GetComponent<Collider> ().isTrigger = true;
				}
				if (aktivuj == true) {
					tag_obj.GetComponent<Collider> ().isTrigger = false;
				}
			}


		}


	}


	int id22;
	public void aktivuj_nohy(bool aktivuj) {

		if (faza_ochrnutia == "vlacenie") {

			return;

		}

		// Enabling cancels the 3 s leg-disable call queued by nastav_cupenie, so a quick stand-up
		// does not leave the legs as triggers.
		if (aktivuj == true) {
			LeanTween.cancel (id22);
		}


		foreach (GameObject tag_obj in pole_nohy) {
			if (tag_obj.tag != "ud") {
				if (aktivuj == false) {
					tag_obj.GetComponent<Collider> ().isTrigger = true;
				}
				if (aktivuj == true) {
					tag_obj.GetComponent<Collider> ().isTrigger = false;
				}
			}


		}


	}


	void chyt_sa() {


		// Grabbing needs both hands on the body, no current hang and a konzola touched. The jump's
		// pending spring reset is cancelled first.
		if (back_hand.GetComponent<napatie_skript> ().mimo_tela == false &&
			front_hand.GetComponent<napatie_skript> ().mimo_tela == false &&
			vysenie == false &&
			dotyk_konzola.konzola_go != null
		) {






			if (id != 0) {
				LeanTween.cancel (id);

			}
			trvanie_vysenia = 0;
			vysenie = true;
			aktivuj_ruky (false);


			Vector3 pos_konzoly = dotyk_konzola.konzola_go.transform.localPosition; //zapamatame su

			// The konzola snaps to the front hand and the back hand to the konzola. Each joint
			// sits 0.2 below its hand in the hand's own frame, and both connect to the konzola's
			// Rigidbody.
			dotyk_konzola.konzola_go.transform.position = front_hand.transform.position;
			back_hand.transform.position = dotyk_konzola.konzola_go.transform.position;


			front_hand_joint.transform.position = front_hand.transform.TransformPoint (Vector3.up * -0.2f);
			back_hand_joint.transform.position = back_hand.transform.TransformPoint (Vector3.up * -0.2f);


			front_hand_joint.GetComponent<HingeJoint> ().connectedBody = dotyk_konzola.konzola_go.GetComponent<Rigidbody> ();
			back_hand_joint.GetComponent<HingeJoint> ().connectedBody = dotyk_konzola.konzola_go.GetComponent<Rigidbody> ();

			front_hand_joint.SetActive (true);
			back_hand_joint.SetActive (true);

			anim.SetTrigger ("goto_hang");
			rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;

			print ("chyt_sa()");

			// Non-zero time picks the tweened turn-off, which always takes 1 s.
			hj_target_enabled (false, 0.5f, false);

			// Tweening the konzola back to its saved local position over 0.25 s pulls the hanging
			// body with it.
			LeanTween.moveLocal (dotyk_konzola.konzola_go, pos_konzoly, 0.25f); //lerp na povodnu poziciu - oprava antu kta ked visis na konzole a posuvas sa nepevne

		}
	}

	public void skok() {

		if (SceneManager.GetActiveScene ().name == "_menu") {
			
			return;
		
		}




		// The capsule center starts raised at (0,-1.07,0) and slides back to (0,-1.88,0) over 2.5
		// s.
		cap.center = new Vector3 (0, -1.07f, 0);
		LeanTween.value (trans.gameObject, cap.center, new Vector3 (0, -1.88f, 0), 2.5f).setDelay (0).setOnUpdate (

			(Vector3 val) => {
				cap.center = val;



			});



		// Stiff springs at once for the takeoff; 1.2 s later they return to the normal pair.
		hj_target_enabled (true, 0f, true);
		float sila=11000;


		refresni_pole_flip ();
		// The torso is leveled before the 11000 upward force on the root, then tilted to -4 over
		// 0.5 s.
		torso_rb.rotation = Quaternion.Euler (0, 0, 0);
		rb.AddForce (new Vector3 (0, sila, 0));


		if (SceneManager.GetActiveScene ().name != "_menu") {
			
			if (zena () == true) {
				ps.zahraj_shot ("fjump01");
			} else {
				ps.zahraj_shot ("mjump01");	
			}
		
}


		anim.SetTrigger("goto_skok");

		id = LeanTween.delayedCall (1.2f, () => {

			hj_target_enabled (true, 0f, false);


		}).id;

		LeanTween.rotateZ (torso_rb.gameObject, -4, 0.5f).setDelay (0).setOnComplete (

			() => {



			}); // takto to vyzera najlepsie


	}

	/// <summary>
	/// Climb onto the ledge: a 7000 relative upward push with the feet as triggers so they pass the
	/// edge. spadnuty set to true hands the landing to detekcia_vstavania. The feet become solid
	/// again after 2.9 s.
	/// </summary>
	void vysplhaj_sa() {


		rb.AddRelativeForce (new Vector3(0, 7000, 0));
		front_foot.GetComponent<CapsuleCollider> ().isTrigger = true;
		back_foot.GetComponent<CapsuleCollider> ().isTrigger = true;
		print ("vysplhaj_sa");
		spadnuty = true;
		hj_target_enabled (false, 0, false);
		aktivuj_ruky (true);
		vysenie = false;
		dotyk_konzola.konzola_go = null;
		front_hand_joint.SetActive (false);
		back_hand_joint.SetActive (false);


		LeanTween.delayedCall (1f, () => {
			front_foot.GetComponent<CapsuleCollider> ().isTrigger = true;
			back_foot.GetComponent<CapsuleCollider> ().isTrigger = true;
		});
		LeanTween.delayedCall (2.9f, () => {
			front_foot.GetComponent<CapsuleCollider> ().isTrigger = false;
			back_foot.GetComponent<CapsuleCollider> ().isTrigger = false;
		});



	}

	public void pusti_sa() {
		naspatovnik = false;
		cap.center = Vector3.zero;
		LeanTween.cancel (gameObject);
		LeanTween.value (trans.gameObject, cap.center, new Vector3(0, -1.88f, 0), 1f).setOnUpdate(

			(Vector3 val) => {
				cap.center = val;
			}).setDelay (2.5f);


		vysenie = false;
		dotyk_konzola.konzola_go = null;

		front_hand_joint.SetActive (false);
		back_hand_joint.SetActive (false);


		// Letting go while tilted 30–180° frees all rotation and pushes along the facing by z ×
		// 100, for example 6000 at 60°. Otherwise rotation stays frozen.
		if (trans.eulerAngles.z > 30 && trans.eulerAngles.z < 180) {

			rb.constraints = RigidbodyConstraints.None;
			print ("trans.eulerAngles.z: " + trans.eulerAngles.z);

			if (facing_right == true) {
				rb.AddForce (new Vector3 (trans.eulerAngles.z * 100, 0, 0));
			} else {
				rb.AddForce (new Vector3 (trans.eulerAngles.z * -100, 0, 0));
			}
		} else {

			rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;

		}

		// Springs already on ramp over 1.5 s; off springs ramp over 0.5 s.
		if (hj_isenabled == true) {
			hj_target_enabled (true, 1.5f, false);
		} else {
			hj_target_enabled (true, 0.5f, false); //zlepsi a pomali vstavanie z padnutia
		}

		anim.SetTrigger ("goto_pustenie");

		// After the 1.6 s turn back to 0, rotation is frozen again and the arms become solid.
		LeanTween.rotateZ (trans.gameObject,0, 1.6f).setDelay (0f).setOnComplete (() => { 
rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
			aktivuj_ruky (true);



		});

	}










	void nastav_cupenie() {

		// Out-of-range values are clamped and the method returns without acting, so only a real
		// change to 0 or 1 triggers a transition.
		if (cupenie < 0) {
			cupenie = 0;
			return;
		}

		if (cupenie > 1) {
			cupenie = 1;
			return;
		}

		if (faza_ochrnutia == "vlacenie" || faza_ochrnutia == "cupenie") {
			
			return;
		}


		// Stand up: springs go slack at once and the root turns to 0 over 1 s after 0.25 s. The
		// capsule center slides to (0,-1.88,0), and its completion clears the flags. Springs ramp
		// over 0.3 s after 0.4 s.
		if (cupenie == 0) {
			

			cupacik.SetActive (false);


			hj_target_enabled (false, 0, false);
			rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;

		
			anim.SetTrigger ("goto_idle");
			aktivuj_chodidla (true);
			aktivuj_nohy (true);
			LeanTween.rotateZ (trans.gameObject,0, 1f).setDelay (0.25f).setOnComplete (() => { 

				aktivuj_chodidla (true);
			});
			cap.enabled = true;

			LeanTween.value (trans.gameObject, cap.center, new Vector3(0, -1.88f, 0), 1f).setOnUpdate(
				(Vector3 val) => {
					cap.center = val;
				}).setDelay(0.6f).setOnComplete(()  =>
					{
						rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
						vstavanie = false;
						spadnuty = false;
						padanie = false;
					});


			vstavanie = true;
			anim.SetTrigger ("vstavaj");

			aktivuj_nohy (true);

			faza_fall = 0;
			//nevstany


			LeanTween.delayedCall (0.4f, () => {


				hj_target_enabled (true, 0.3f, false);

			});

			nastav_trvanie_odpadnutia (0);
		}


		// Crouch: the root turns to -70 over 1 s after 0.5 s and the capsule center tweens to
		// zero. The legs become triggers after 3 s through id22, which aktivuj_nohy(true) can
		// cancel.
		if (cupenie == 1 && vysenie == false) {
			aktivuj_ruky (true);
			cupacik.SetActive (true);
			anim.SetTrigger ("goto_crawl");
			anim.ResetTrigger ("goto_crawl_idle");
			print ("cupenie=" + cupenie);
			ovladanie.pose_down = false;

			LeanTween.rotateZ (trans.gameObject,-70, 1f).setDelay (0.5f).setOnComplete (() => { 
			});

			id22 = LeanTween.delayedCall (3, () => {

				aktivuj_nohy (false);


			}).id;


			LeanTween.value (trans.gameObject, cap.center, new Vector3(0, 0, 0), 1f).setOnUpdate(
				(Vector3 val) => {
					cap.center = val;


					rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;

					cupacik.SetActive (true);


				});
		}



	}


	/// <summary>
	/// Same trigger switch as aktivuj_nohy, but for the two feet only.
	/// </summary>
	void aktivuj_chodidla(bool aktivuj) {
		if (faza_ochrnutia == "vlacenie") {

			return;

		}

		if (front_foot.tag != "ud") {
			front_foot.GetComponent<Collider> ().isTrigger = (aktivuj == true) ? false : true;
		}
		if (back_foot.tag != "ud") {
			back_foot.GetComponent<Collider> ().isTrigger = (aktivuj == true) ? false : true;
		}



	}


	public void refresni_pole_flip() {
		pole_flip = GameObject.FindGameObjectsWithTag ("koncatina");
	}

	/// <summary>
	/// Runs 0.2 s after the first gameplay frame and reassigns each joint's connectedBody with its
	/// own value.
	/// </summary>
	void vyrovnaj_ragdoll() { // aby sa dobre vyladili parametre v HingeJoint a connectedBody a hingejointtarget

		LeanTween.delayedCall (0.2f, () => {

			refresni_pole_flip ();
			foreach (GameObject go in pole_flip) {

				if (go.GetComponent<HingeJoint> () != null) {
					go.GetComponent<HingeJoint> ().connectedBody = go.GetComponent<HingeJoint> ().connectedBody;
				}

			}

		});
	}


	/// <summary>
	/// Static, so it works from the static pole_flip; each tagged limb must carry typ_skript.
	/// </summary>
	public static void nastav_typ() {
	
		foreach (GameObject go in pole_flip) {

			go.GetComponent<typ_skript> ().nastav_typ ();

		}

	}



	public void zahraj_zvuk_kroku() {

		// Footsteps sound only during the walk or crawl animations and never while falling,
		// getting up or dead.
		if (padanie == true || vstavanie == true || mrtvy == true|| 
			(anim.GetCurrentAnimatorStateInfo (0).IsName ("panko01_walk") == false &&
				anim.GetCurrentAnimatorStateInfo (0).IsName ("panko01_crawl_move") == false &&
				anim.GetCurrentAnimatorStateInfo (0).IsName ("panko01_crawl") == false
			)
		) {
			return;
		}
		krok1 = (krok1 == true) ? false : true;
		if (krok1 == true) {
			ps.zahraj_shot ("footstep01");
		} else {
			ps.zahraj_shot ("footstep02");
		}

	}

	/// <summary>
	/// _menu.typ 4 or 6 selects the female sound variants.
	/// </summary>
	bool zena() {
		bool rr = false;

		if (_menu.typ == 4|| _menu.typ == 6) {
			rr = true;
		}

		return rr;
	}

	/// <summary>
	/// Tweens the camera's facing_offset2 over 2 s toward facing_offset, negated when facing left.
	/// </summary>
	void nastav_facing_offset() {
		
		float spr = 1;
		if (move_controller_script.facing_right == false) {
			spr = -1;
		}

		LeanTween.value (Camera.main.gameObject, Camera.main.GetComponent<Awesome2DCamera> ().facing_offset2,
			Camera.main.GetComponent<Awesome2DCamera> ().facing_offset * spr, 2f).setOnUpdate (
			(float val) => {

				Camera.main.GetComponent<Awesome2DCamera> ().facing_offset2 = val;

			}
		);


	}


	public void zahraj_telo_hit() {
        // The random number is appended to the clip name prefix to pick one of the numbered
        // variants.
        int rand = _moje.random_range(1, 4);
		ps.zahraj_shot("telo_hit0" + rand);
	}
	public void zahraj_blood() {
        int rand = _moje.random_range(1, 5);
		ps.zahraj_shot("blood0" + rand);
	}
	public void zahraj_hurt() {
        int rand = _moje.random_range(1, 5);
		if (zena () == true) {
			ps.zahraj_shot ("fhurt0" + rand);
		} else {
			ps.zahraj_shot ("mhurt0" + rand);
		}
	}
    public void zahraj_hurt_odpadni() {
        if (zena()) {
            ps.zahraj_shot("fhurt02");
        } else {
            ps.zahraj_shot("mhurt03");
        }
    }
    public void zahraj_kost() {
        int rand = _moje.random_range(1, 3);
        ps.zahraj_shot("kost0" + rand);
	}
	public void zahraj_striekanie() {
		
		ps.zahraj_shot ("striekanie01");

	}
	/// <summary>
	/// Does not restart the falling sound while either variant is still playing.
	/// </summary>
	public void zahraj_falling() {
		
		if (ps.is_playing ("falling01") || ps.is_playing ("falling01_female")) {
			
			return;

		}
		if (zena () == true) {


			ps.zahraj_shot ("falling01_female");
		} else {
			ps.zahraj_shot ("falling01");

		}

	}
	public void zastav_falling() {
		if (zena () == true) {
			ps.zastav ("falling01_female");
		} else {
			ps.zastav ("falling01");		
		}

	}

	/// <summary>
	/// Logs which fall condition fired. Its thresholds are lower than those in detekcia_spadnutia,
	/// so a fall that passed there also logs here.
	/// </summary>
	private void vyhodnot_dovod(float rozdiel) {
	
		if (rozdiel > 1.1f && padanie == false &&

			cupenie == 0) {
			print ("vyhodnot_dovod :1");
		}
		if (rozdiel > 0.2f && padanie == false &&

			cupenie == 0 &&
			hlava.GetComponent<dotyk_koncatina> ().dotyk == true) {
			print ("vyhodnot_dovod :2");
		}
		if (odpadni == true) {
			print ("vyhodnot_dovod :3");
		}


	}
	/// <summary>
	/// Lets the root turn freely in Z, cancels its tweens and turns it to 90° over 1.5 s with the
	/// capsule centered.
	/// </summary>
	public void zacni_rotovat_pri_pade() {
	
		rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		LeanTween.cancel (trans.gameObject);
		LeanTween.rotateZ (trans.gameObject, 90, 1.5f);
		cap.center = Vector3.zero;
	
	}





}

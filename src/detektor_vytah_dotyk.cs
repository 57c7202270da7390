/*
 * A lift trigger. While the torso is inside, the ragdoll is not spadnuty and there is no
 * horizontal input, it pulls the torso and feet along x toward the trigger. One second after the
 * torso enters, it sets the parent vytah_skript faza to 2 and plays "elevator_start" on a "gramec"
 * child if one exists and that sound is not already playing. One second after the torso leaves,
 * faza goes back to 1.
 */
using UnityEngine;

public class detektor_vytah_dotyk : MonoBehaviour {

	public bool centrovanie_panka = true;
	private float max_rozdiel = 1;
	private bool dotyk;
	private float rozdiel;
	
	private Rigidbody torso;
	private Rigidbody back_foot_r;
	private Rigidbody front_foot_r;

	private void Start () {
		torso = GameObject.Find("ragdoll_panko/torso").GetComponent<Rigidbody>();
		back_foot_r = GameObject.Find("ragdoll_panko/back_foot_r").GetComponent<Rigidbody>();
		front_foot_r = GameObject.Find("ragdoll_panko/front_foot_r").GetComponent<Rigidbody>();
		}// *** Start ***

	private void FixedUpdate () {
		if (centrovanie_panka) {
			if (dotyk && !move_controller_script.spadnuty && Input.GetAxis("Horizontal") == 0) {
				rozdiel = transform.position.x - torso.position.x;
				// Offsets beyond max_rozdiel are zeroed, not clamped, so a part more than 1 unit
				// away gets no pull at all.
				nastav_rozdiel();
				torso.AddForce(new Vector3(rozdiel * 100, 0, 0));
				rozdiel = transform.position.x - back_foot_r.position.x;
				nastav_rozdiel();
				back_foot_r.AddForce(new Vector3(rozdiel * 50, 0, 0));
				rozdiel = transform.position.x - front_foot_r.position.x;
				nastav_rozdiel();
				front_foot_r.AddForce(new Vector3(rozdiel * 50, 0, 0));
				}// if
			
			}// if
		}// *** FixedUpdate ***


	/// <summary>
	/// Works in place on the shared rozdiel field, so each caller must set it right before the
	/// call.
	/// </summary>
	private void nastav_rozdiel() {
		if (rozdiel > max_rozdiel) {
			rozdiel = 0;
			}// if
		if (rozdiel < max_rozdiel * -1) {
			rozdiel = 0;
			}// if
		}// *** nastav_rozdiel ***
	private void OnTriggerEnter(Collider other) {
		if (other.name == "torso" && !move_controller_script.spadnuty) {
			dotyk = true;
			LeanTween.delayedCall(1, ()=>{
				transform.parent.GetComponent<vytah_skript>().faza = 2;
				if (transform.parent.Find("gramec") != null) {
					if (!transform.parent.Find("gramec/elevator_start").GetComponent<AudioSource>().isPlaying) {
						transform.parent.Find("gramec").GetComponent<PlaySound>().zahraj_shot("elevator_start");
						}// if
					}// if
				});
			}// if
		}// *** OnTriggerEnter ***
	private void OnTriggerExit(Collider other) {
		if (other.name == "torso") {
			dotyk = false;
			LeanTween.delayedCall(1, ()=>{
				transform.parent.GetComponent<vytah_skript>().faza = 1;
				});
			}// if
		}// *** OnTriggerExit ***

	}// *** trieda ***

/*
 * A cart trigger that acts once the ragdoll torso has stayed inside it for over a second and the
 * ragdoll is not spadnuty. With no horizontal input it pulls the torso and feet along x toward the
 * trigger. While the cart is slower than 3 it turns both wheels by torque signed by facing_right.
 * After more than two seconds without the torso, or whenever spadnuty is set, both wheels' angular
 * velocity cap is set to zero; the drive block raises it back to 10.
 */
using UnityEngine;

public class detektor_vozik_dotyk : MonoBehaviour {

	private bool dotyk;
	
	private Rigidbody torso;
	private Rigidbody back_foot_r;
	private Rigidbody front_foot_r;
	private Rigidbody kolo1;
	private Rigidbody kolo2;
	private Rigidbody vozik;

	private float trvanie_dotyku;
	private float trvanie_nedotyku;
	
	private void Start () {
		torso = GameObject.Find("ragdoll_panko/torso").GetComponent<Rigidbody>();
		back_foot_r = GameObject.Find("ragdoll_panko/back_foot_r").GetComponent<Rigidbody>();
		front_foot_r = GameObject.Find("ragdoll_panko/front_foot_r").GetComponent<Rigidbody>();
		kolo1 = transform.parent.parent.Find("vozik_koleso_lave").GetComponent<Rigidbody>();
		kolo2 = transform.parent.parent.Find("vozik_koleso_prave").GetComponent<Rigidbody>();
		vozik = transform.parent.GetComponent<Rigidbody>();
		}// *** Start ***

	private void FixedUpdate () {
		float cas_na_vycentrovanie = 1;
		float cas_na_vymazanie_rychlosti = 2;
		
		// Only one timer runs at a time; the other is zeroed, so each measures an unbroken
		// stretch.
		if (dotyk) {
			trvanie_dotyku += Time.deltaTime;
			trvanie_nedotyku = 0;
			} else {
			trvanie_nedotyku += Time.deltaTime;
			trvanie_dotyku = 0;
			}// if
			
		if (trvanie_dotyku > cas_na_vycentrovanie && !move_controller_script.spadnuty) {
			if (Input.GetAxis("Horizontal") == 0) {
				float rozdiel = transform.position.x - torso.position.x;
				// The pull grows with the offset: a torso 0.5 to the left of the trigger gets a
				// force of 70 to the right.
				torso.AddForce(new Vector3(rozdiel * 140, 0, 0));
				// Each foot is pulled by its own offset, as on the lift.
				rozdiel = transform.position.x - back_foot_r.position.x;
				back_foot_r.AddForce(new Vector3(rozdiel * 80, 0, 0));
				rozdiel = transform.position.x - front_foot_r.position.x;
				front_foot_r.AddForce(new Vector3(rozdiel * 80, 0, 0));
				}// if
				
			int facing = 1;
			if (!move_controller_script.facing_right ) {
				facing = -1;
				}// if
	
			if (vozik.velocity.magnitude < 3) {
				kolo1.maxAngularVelocity = 10;
				kolo2.maxAngularVelocity = 10;
				kolo1.AddTorque(Vector3.forward * -20 * facing);
				kolo2.AddTorque(Vector3.forward * -20 * facing);
				}// if
			}// if

		// A cap of 0 keeps the wheels from spinning until the drive block sets it to 10 again.
		if (trvanie_nedotyku > cas_na_vymazanie_rychlosti || move_controller_script.spadnuty) {
			kolo1.maxAngularVelocity = 0;
			kolo2.maxAngularVelocity = 0;
			}// if
		}// *** FixedUpdate ***

	private void OnTriggerEnter(Collider other) {
		if (other.name == "torso" && !move_controller_script.spadnuty) {
			dotyk = true;
			trvanie_dotyku = 0;
			}// if
		}// *** OnTriggerEnter ***

	private void OnTriggerExit(Collider other) {
		if (other.name == "torso") {
			trvanie_nedotyku = 0;
			dotyk = false;
			}// if
		}// *** OnTriggerExit ***

	}// *** class ***

/*
 * Follows the ragdoll torso each physics step and writes to the static vyska_padu how far it has
 * dropped since it last moved up, touched a "poda" trigger or was inside an "antipadacik" zone.
 * Entering such a zone sets odpadni and calls zacni_rotovat_pri_pade and zahraj_falling. Leaving
 * it calls zastav_falling and zahraj_hurt and clears odpadni. Both cases clear smrt_padom.
 */
using UnityEngine;

public class detektor_padu_skript : MonoBehaviour {
	
	public static float vyska_faza1 = 3.5f;
	public static float vyska_faza2 = 10;
	bool dotyk_zachrancu;
	float poloha_dotyk;
	[HideInInspector] public static bool dotyk;
	int pocet_dotykov;
	
	public static float vyska_padu;
	Rigidbody torso_rb;
		
	private void Start () {
		torso_rb = GameObject.Find("ragdoll_panko/torso").GetComponent<Rigidbody>();
		}// *** Start ***

	private void FixedUpdate () {
		//nech sa drzi v strede postavy
		transform.position = torso_rb.transform.position;
		
		// Counting overlaps keeps dotyk true until the last of several overlapping "poda" triggers
		// is exited.
		if (pocet_dotykov > 0) {
			dotyk = true;
			} else {
			dotyk = false;
			}// if
			
		if (torso_rb.velocity.y > 0 || dotyk_zachrancu || dotyk) {
			// The reference height is reset while moving up or supported. Example: reset at y =
			// 12, torso now at 4 gives vyska_padu 8.
			poloha_dotyk = transform.position.y;
			}// if
		
		vyska_padu = poloha_dotyk - transform.position.y;
		}// *** FixedUpdate ***

	private void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "poda") {
			pocet_dotykov += 1;
			}

		if (other.gameObject.name.IndexOf("antipadacik") > -1) {
			dotyk_zachrancu = true;
			GameObject.Find("ragdoll_panko").GetComponent<move_controller_script>().odpadni = true;
			GameObject.Find("ragdoll_panko").GetComponent<move_controller_script>().zacni_rotovat_pri_pade();
			GameObject.Find("ragdoll_panko").GetComponent<move_controller_script>().zahraj_falling();
			move_controller_script.smrt_padom = false;
			}// *** antipadacik ***
		}// *** OnTriggerEnter ***
	private void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == "poda") {
			pocet_dotykov -= 1;
			}

		if (other.gameObject.name.IndexOf("antipadacik") > -1) {
			dotyk_zachrancu = false;
			GameObject.Find("ragdoll_panko").GetComponent<move_controller_script>().zastav_falling();
			GameObject.Find("ragdoll_panko").GetComponent<move_controller_script>().zahraj_hurt();
			move_controller_script.smrt_padom = false;
			GameObject.Find("ragdoll_panko").GetComponent<move_controller_script>().odpadni = false;
			}// *** antipadacik ***
		}// *** OnTriggerExit ***

	}

/*
 * Stores in the static konzola_go the last "konzola"-tagged trigger entered, and clears it when
 * any such trigger is exited.
 */
using UnityEngine;

public class dotyk_konzola : MonoBehaviour {

	public static GameObject konzola_go;
	
	private void Start () {
		}// *** Start ***
	
	private void OnTriggerEnter(Collider other) {
		if (other.tag == "konzola") {
			konzola_go = other.gameObject;
			}// if
		}// *** OnTriggerEnter ***
	private void OnTriggerExit(Collider other) {
		if (other.tag == "konzola") {
			konzola_go = null;
			}// if
		}// *** OnTriggerExit ***
	} // *** class ***

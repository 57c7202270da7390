/*
 * Counts current collisions with objects tagged "poda" or "Untagged"; above zero means at least
 * one such contact is in progress.
 */
using UnityEngine;

public class dotyk_kolo : MonoBehaviour {

	public int pocet_dotykov;
	
	private void Start () {
		}// *** Start ***

	private void OnCollisionEnter(Collision collision) {
		if (collision.collider.gameObject.tag == "poda" || collision.collider.gameObject.tag == "Untagged") {
			pocet_dotykov += 1;
			}// if
		}// *** OnCollisionEnter ***
	private void OnCollisionExit(Collision collision) {
		if (collision.collider.gameObject.tag == "poda" || collision.collider.gameObject.tag == "Untagged") {
			pocet_dotykov -= 1;
			}// if
		}// *** OnCollisionExit ***

	} // *** class ***

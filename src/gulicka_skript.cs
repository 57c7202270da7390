/*
 * A ball that, on its first collision with a collider whose name contains "foot", pushes that foot
 * with force 1500 along x and sets the ragdoll's odpadni.
 */
using UnityEngine;

public class gulicka_skript : MonoBehaviour {

	move_controller_script mcs;
	private void Start () {
		mcs = GameObject.Find("ragdoll_panko").GetComponent<move_controller_script>();
	}// *** Start ***
	 private void Update () {
		}// *** Update ***
	
	void OnCollisionEnter (Collision collision) {
		if (! enabled) {
			return;
			}// if
		foreach (ContactPoint contact in collision.contacts) {
			if (contact.otherCollider.name.IndexOf("foot") > -1) {
				contact.otherCollider.GetComponent<Rigidbody>().AddForce(new Vector3(1500, 0, 0));
				mcs.odpadni = true;
				// With the component disabled, later collisions return at once, so the push
				// happens only once.
				enabled = false;
				break;
				}// if
			}// foreach
		}// *** OnCollisionEnter ***
	
	} // *** class ***

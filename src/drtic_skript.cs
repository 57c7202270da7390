using UnityEngine;

public class drtic_skript : MonoBehaviour {

	public bool aktivny = true;
	public float min_cas_drtenia = 1;
	public float max_rychlost_drtenia = 0.5f;

	private void OnCollisionEnter(Collision collision) {
		// Hitting an object named "zastavovac" switches the crusher off for good.
		if (collision.collider.gameObject.name.IndexOf("zastavovac") > -1) {
			aktivny = false;
			}
		// nech net na panka - nechce sa mu odpadnut tym
		if (collision.collider.gameObject.name.IndexOf("ragdoll_panko") > -1) {
			Physics.IgnoreCollision(collision.collider, GetComponent<Collider>());
			}// if
		}// *** OnCollisionEnter ***
	}

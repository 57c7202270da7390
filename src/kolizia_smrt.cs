using UnityEngine;

/// <summary>
/// On rollers: a hero limb touching it kills the hero. valec_skript removes it when the roller
/// stops.
/// </summary>
public class kolizia_smrt : MonoBehaviour {

	void OnCollisionEnter(Collision collision) {
		if (collision.collider.tag == "koncatina") {
			GameObject panko = GameObject.Find("panko/ragdoll_panko");
			if (panko != null) {
				panko.GetComponent<move_controller_script>().mrtvy = true;
			}
		}
	}
}

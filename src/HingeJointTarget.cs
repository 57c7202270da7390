using UnityEngine;

/// <summary>
/// On each limb: every physics step turns the hinge spring's target to the angle of the animated
/// bone, so the ragdoll follows animacia_panko. Switched off for torn limbs.
/// </summary>
public class HingeJointTarget : MonoBehaviour {

	public Transform target; // kost v animacia_panko

	private HingeJoint hj;

	void Start() {
		hj = GetComponent<HingeJoint>();
	}

	void FixedUpdate() {
		// klb moze byt uz zniceny (odtrhnuta koncatina)
		if (hj == null || target == null) {
			return;
		}
		// 0..360 na -180..180, napr. 350 -> -10
		float uhol = target.localEulerAngles.z;
		if (uhol > 180) { uhol -= 360; }

		// JointSpring je struct: skopirovat, zmenit, priradit
		JointSpring spr = hj.spring;
		spr.targetPosition = uhol;
		hj.spring = spr;
	}
}

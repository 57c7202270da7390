using UnityEngine;

public class timer_radial_skript : MonoBehaviour {

	private HingeJoint hj;

	float cas;
	public float perioda;
	// Use this for initialization
	void Start () {
		// The motor is a struct copy, so it must be changed and then assigned back.
		hj = GetComponent<HingeJoint>();
	}
	
	// Update is called once per frame
	void Update () {
		// Period 0 switches the timer off.
		if (perioda == 0f) {
			return;
		}

		
		cas += Time.deltaTime;
		if (cas >= perioda) {
			cas = 0;

			JointMotor mot = hj.motor;
			mot.targetVelocity *= -1;
			hj.motor = mot;
		}

	}
}

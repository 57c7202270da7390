using UnityEngine;

public class timer_linear_skript : MonoBehaviour {
	float cas;
	public float perioda;
	// Use this for initialization
	void Start () {
	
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
			// The force flips direction once per period; the timer restarts at zero, dropping the
			// overshoot.
			GetComponent<ConstantForce> ().force *= -1;
		}

	}
}

/*
 * Wakes this object's Rigidbody every physics step that finds it sleeping.
 */
using UnityEngine;

public class stay_awake : MonoBehaviour {

	private Rigidbody rb;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody> ();
		
	}
	
	void FixedUpdate () {
		if (rb.IsSleeping()) {
			rb.WakeUp();
		}
		
	}
}

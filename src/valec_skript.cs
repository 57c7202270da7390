using UnityEngine;

public class valec_skript : MonoBehaviour {

	private PlaySound ps;
    private Rigidbody rb;
    AudioSource audi;
	// Use this for initialization
	void Start () {
        // Sound and rigidbody are set up only when the "gramec/motor01" child exists; otherwise
        // Update does nothing.
        if (transform.Find("gramec/motor01") != null)
        {
            ps = transform.Find("gramec").GetComponent<PlaySound>();
            rb = GetComponent<Rigidbody>();
            audi = ps.transform.Find("motor01").GetComponent<AudioSource>();
        }

	}
	
	// Update is called once per frame
	void Update () {
        if (audi != null)
        {
            // Speeds from 0 to 10 map to pitch 1 to 1.5, clamped; at speed 5 the pitch is 1.25.
            float vonkabok = Mathf.InverseLerp(0,10,rb.velocity.magnitude);
            audi.pitch = Mathf.Lerp(1f,1.5f,vonkabok);
        }
    }

	void OnTriggerEnter(Collider other){
		//snazi sa menit rotaciu ak je non-kinematicke teleso

		if (other.name.IndexOf("rychlost_valec") > -1) {
			
			// The torque about the z axis comes from the first value of the trigger's
			// hodnota_skript.
			GetComponent<ConstantForce> ().torque = Vector3.forward * other.GetComponent<hodnota_skript> ().hodnoty [0];
			
			if (other.GetComponent<hodnota_skript> ().hodnoty [0] == 0) {
				// A value of 0 sets the maximum angular velocity to zero so the roller cannot
				// spin.
				GetComponent<Rigidbody> ().maxAngularVelocity = 0;


				//ak v pointe nastavis rychlost na nulu znamena to ze neskutocurotuj a preto
				//znici tento valec komponent (ktoreho reakcia na motor je tadial)
				if (GetComponent<kolizia_smrt>() != null){
					Destroy (GetComponent<kolizia_smrt>());
				}
			}
		}

	}
}

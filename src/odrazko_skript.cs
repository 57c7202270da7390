/*
 * When another collider with a ConstantForce hits this object, that force is flipped.
 */
using UnityEngine;

public class odrazko_skript : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
    private void OnCollisionEnter(Collision collision) {
        print("kolizia");
        if (collision.collider.GetComponent<ConstantForce>() != null) {
            // For example, a force of (0, 5, 0) becomes (0, -5, 0), and a second hit flips it
            // back.
            collision.collider.GetComponent<ConstantForce>().force *= -1;
        }    
    }
}

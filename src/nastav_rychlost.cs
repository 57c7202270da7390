/*
 * Each physics step, forces the velocity component that is nonzero in rychlost. A zero component
 * is left to physics.
 */
using UnityEngine;

public class nastav_rychlost : MonoBehaviour {

    Rigidbody rb = null;
    public Vector2 rychlost = Vector2.zero;

    void Start() {
        rb = GetComponent<Rigidbody>();
    }

    private void FixedUpdate() {
        if(rychlost.x != 0)
        rb.velocity = new Vector2(rychlost.x, rb.velocity.y);
        if (rychlost.y != 0)
        rb.velocity = new Vector2(rb.velocity.x, rychlost.y);
    }

}

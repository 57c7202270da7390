/*
 * Holds the Rigidbody kinematic from Awake, then half a second later makes the MeshCollider
 * convex. It then restores the original kinematic setting and applies is_trigger.
 */
using UnityEngine;

public class non_convex_skript : MonoBehaviour {

    public bool is_trigger = false;
    float casik;
    bool aplikovane = false;
    bool is_kinematic = false;

    void Awake() {
        if (GetComponent<Rigidbody>() != null) {
            is_kinematic = GetComponent<Rigidbody>().isKinematic;
            GetComponent<Rigidbody>().isKinematic = true;
        }
    }

    void Update() {
        casik += Time.deltaTime;

        if (casik > .5f && !aplikovane) {
            aplikovane = true;

            // Convex is set first, because Unity allows trigger mesh colliders only when they are
            // convex.
            GetComponent<MeshCollider>().convex = true;

            if (GetComponent<Rigidbody>() != null) {
                GetComponent<Rigidbody>().isKinematic = is_kinematic;
            }

            if (GetComponent<MeshCollider>() != null) {
                GetComponent<MeshCollider>().isTrigger = is_trigger;
            }
        }

    }
}

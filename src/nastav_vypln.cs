/*
 * At Start, centres the child "vypln" and gives it this sprite's size. It also sizes the box
 * collider to match the sprite, with a depth of 2.
 */
using UnityEngine;

public class nastav_vypln : MonoBehaviour {
    Transform vypln;
    BoxCollider coll;
    SpriteRenderer sp;

    void Start() {
        vypln = transform.Find("vypln");
        coll = GetComponent<BoxCollider>();
        sp = GetComponent<SpriteRenderer>();

        nastav();
    }
    void OnValidate() {
    }

    void nastav() {
        if (vypln == null) {
            Start();
        }
        vypln.localPosition = Vector3.zero;
        vypln.GetComponent<SpriteRenderer>().size = sp.size;
        // For example, a sprite size of (3, 1) gives a collider of (3, 1, 2).
        coll.size = new Vector3 (sp.size.x, sp.size.y, 2);
    }
}

/*
 * At Start, moves this object under its grandparent when parent_string is empty, otherwise under
 * the scene object found by that name.
 */
using UnityEngine;

public class nastav_parent : MonoBehaviour {

    [Tooltip("prezdny retazec znamena ze parent je dedo(ked sa ma obrazok hybat)")]
    public string parent_string = "bordel";

	void Start () {
        if (parent_string.Length == 0) {
            transform.parent = transform.parent.parent;
        }
        else {
            transform.parent = GameObject.Find(parent_string).transform;
        }
	}

}

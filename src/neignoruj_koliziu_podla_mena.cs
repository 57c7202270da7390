/*
 * Half a second after it starts, this collider is set to ignore collisions with every other
 * collider in the scene. It then collides again only with colliders whose names begin with one of
 * the given prefixes. This happens only once, so colliders created later are not affected.
 */
using UnityEngine;

public class neignoruj_koliziu_podla_mena : MonoBehaviour {

    [Tooltip("NEignorovanie kolizie medzi 2 objektami- ostatne bude ignorovane!!!!!")]
    public string[] zaciatky_mien;
    float casik;
    bool aplikovane = false;

    private void FixedUpdate() {
        // Inside FixedUpdate, Time.deltaTime gives the fixed step, so casik counts physics time.
        casik += Time.deltaTime;

        if (casik > .5f && !aplikovane) {
            aplikovane = true;
            zapni_neignoraciu();
        }
    }

    void zapni_neignoraciu() {
        // An empty prefix list leaves all collisions as they were.
        if (zaciatky_mien.Length > 0) {

            object[] objekty = GameObject.FindObjectsOfType(typeof(Collider));
            Collider[] objky;
            objky = objekty as Collider[];

            foreach (Collider i1 in objky) {
                Physics.IgnoreCollision(i1, GetComponent<Collider>(), true); // odstranenie aktualnej koliznej gird
            }

            foreach(string s in zaciatky_mien) {
                foreach (Collider i2 in objky) {
                    // IndexOf equal to 0 means the name starts with the prefix. For example,
                    // "piest_01" matches "piest".
                    if (i2.name.IndexOf(s) == 0) {
                        Physics.IgnoreCollision(i2, GetComponent<Collider>(), false); // doplnenie prvkov do kolizie
                    }
                }
            }

        }
    }
}

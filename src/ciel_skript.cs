/*
 * Marks a level's finish zone. On its first Update it makes its MeshCollider a convex trigger,
 * which Unity needs for mesh triggers. Each time an object named "torso" enters, it calls
 * zavolaj_well_done on the main camera's _game after oneskorenie seconds; repeated entries
 * schedule repeated calls.
 */
using UnityEngine;

public class ciel_skript : MonoBehaviour
{
    bool trigger_nastaveny;

    GameObject panko;
    move_controller_script mcs;

    public float oneskorenie = 0.5f;


    // Start is called before the first frame update
    void Start()
    {
        // The find path and its move_controller_script must exist, or Start throws.
        panko = GameObject.Find("panko/ragdoll_panko");
        mcs = panko.GetComponent<move_controller_script>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!trigger_nastaveny)
        {
            GetComponent<MeshCollider>().convex = true;
            GetComponent<MeshCollider>().isTrigger = true;
            trigger_nastaveny = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "torso")
        {
            LeanTween.delayedCall(oneskorenie, () =>
            {
                Camera.main.GetComponent<_game>().zavolaj_well_done();
            });
        }

    }

}

/*
 * Once the ragdoll comes within 2 units horizontally, waits oneskorenie seconds, then turns
 * non-kinematic and spins about z in a direction set by which side of the ragdoll it is on.
 */
using UnityEngine;

public class prenasledovac_skript : MonoBehaviour
{
    Transform panko;
    bool aktivny;
    public float rychlost = 50f;
    public float oneskorenie;

    // Start is called before the first frame update
    void Start()
    {
        panko = GameObject.Find("panko/ragdoll_panko").transform;
    }

    void FixedUpdate()
    {   
        if(Mathf.Abs(panko.position.x - transform.position.x) < 2f && aktivny == false){
            LeanTween.delayedCall(oneskorenie, () => {
                aktivny = true;
                GetComponent<Rigidbody>().isKinematic = false;
            });  
        }

        if(aktivny){
            // Sign is 1 when this object is right of the ragdoll or level with it and -1 when it
            // is left, so the torque reverses as it passes.
            float smer =  Mathf.Sign (transform.position.x - panko.position.x) ;
            GetComponent<Rigidbody>().AddTorque(Vector3.forward * rychlost * smer);
        }
        
    }
}

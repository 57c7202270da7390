/*
 * While the ragdoll's torso is inside this object's trigger, pushes the torso on every physics
 * step along this object's x axis as rotated in the XY plane.
 */
using UnityEngine;

public class posuvak_skript : MonoBehaviour
{
    private bool trigger_nastaveny;
    private GameObject panko;
    private Rigidbody torso_rb;
    private bool dotyk;
    public float sila = 100f;

    void Start()
    {
        panko = GameObject.Find("panko/ragdoll_panko");
        torso_rb = GameObject.Find("panko/ragdoll_panko/torso").transform.GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        // This runs only once, on the first physics step; Unity accepts a MeshCollider as a
        // trigger only when it is convex.
        if(trigger_nastaveny == false){
            GetComponent<MeshCollider>().convex = true;
            GetComponent<MeshCollider>().isTrigger = true;
            trigger_nastaveny = true;
        }

        if(dotyk){
            float uhol = transform.rotation.eulerAngles.z;
            // Rotates +x by the z angle. For example, z = 90 gives +y, so with sila 100 the torso
            // receives an upward force of 100 each step.
            Vector3 sila_smer = Quaternion.AngleAxis(uhol, Vector3.forward) * Vector3.right;
            torso_rb.AddForce(sila_smer * sila);
        }
    }

    void OnTriggerEnter(Collider other){
        if(other.name == "torso"){
            dotyk = true;
        }
    }

    void OnTriggerExit(Collider other){
        if(other.name == "torso"){
            dotyk = false;
        }
    }
}

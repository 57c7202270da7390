using UnityEngine;

/// <summary>
/// Velocity is overwritten on every physics step, so other forces cannot change this body's motion.
/// </summary>
public class posuvanie_skript : MonoBehaviour
{
    public float rychlost;
    Rigidbody rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {   
        rb.velocity = Vector3.right * rychlost;
    }
}

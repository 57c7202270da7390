/*
 * Keeps a pendulum swinging by setting the sign of its ConstantForce's relative x force whenever
 * its z rotation passes ±90 degrees.
 */
using UnityEngine;

public class kyvadlo_skript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
     
    }

    void FixedUpdate()
    {
        float rotacia_z = transform.rotation.eulerAngles.z;
        // eulerAngles.z lies in 0..360; for example, 270 becomes -90.
        if (rotacia_z>180f) rotacia_z-=360;
        if (rotacia_z<-180f) rotacia_z+=360;

        // Past -90 the force points along +x, and past 90 along -x, while its size stays
        // unchanged.
        if (rotacia_z < -90f )
        {
            GetComponent<ConstantForce>().relativeForce = Vector3.right*Mathf.Abs(GetComponent<ConstantForce>().relativeForce.x);
        }

        if (rotacia_z > 90f )
        {
            GetComponent<ConstantForce>().relativeForce = Vector3.right*-1*Mathf.Abs(GetComponent<ConstantForce>().relativeForce.x);
        }

        
    }
}

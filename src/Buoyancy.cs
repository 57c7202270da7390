/*
 * Lifts a rigidbody while it overlaps any trigger whose name starts with "voda". Entering sets a
 * flag and raises drag, leaving clears it and restores low drag, and FixedUpdate pushes upward
 * only while the flag is set.
 */
using UnityEngine;

public class Buoyancy : MonoBehaviour
{
	public float UpwardForce=11;     

	bool isInWater = false;

	void OnTriggerEnter(Collider collider)
	{
        if (collider.name.IndexOf("voda") == 0)
		{
            isInWater = true;
			GetComponent<Rigidbody>().drag=5; 
			GetComponent<Rigidbody>().angularDrag=2; 
		}
	}
	
	void OnTriggerExit(Collider collider)
	{
        if (collider.name.IndexOf("voda") == 0)
        {
            isInWater = false;
			GetComponent<Rigidbody>().drag=0.05f;
			GetComponent<Rigidbody>().angularDrag=0.05f;
        }
    }

	void FixedUpdate()
	{
		if (isInWater)
		{
			// ForceMode.Acceleration ignores mass, so with Unity's default gravity of 9.81 the
			// default 11 leaves a net 1.19 upward for any body size.
			Vector3 UpForce = Vector3.up * UpwardForce; GetComponent<Rigidbody>().AddForce(UpForce, ForceMode.Acceleration);
		}
	}
}

/*
 * Makes a trigger act as water: a Rigidbody that enters without a Buoyancy component gets one. If
 * that body is tagged koncatina, the colliders on three named ragdoll parts are also re-enabled.
 */
using UnityEngine;

public class voda_skript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.GetComponent<Rigidbody>()!=null)
		{
			// Because of this check, a body re-entering the water is not given a second Buoyancy.
			if(collider.GetComponent<Buoyancy>()==null)
			{
	        
			collider.gameObject.AddComponent (typeof(Buoyancy));
			
			if(collider.tag=="koncatina")
			{
				
				GameObject.Find("ragdoll_panko").GetComponent<Collider>().enabled=true;
				GameObject.Find("back_foot_r").GetComponent<Collider>().enabled=true;
				GameObject.Find("front_foot_r").GetComponent<Collider>().enabled=true;
			}
	         
			}
			
			
		}
	}
	
	
}

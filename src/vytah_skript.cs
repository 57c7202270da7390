/*
 * Moves a ConfigurableJoint between two target heights chosen by faza: 1 selects poloha1, 2
 * selects poloha2, and other values leave the target unchanged. A stop sound plays once per change
 * of faza when the body hits a zastavovac_vytahu collider.
 */
using UnityEngine;

public class vytah_skript : MonoBehaviour
{
	
	ConfigurableJoint joint;
	
	public float poloha1=5;
	public float poloha2=-5;
	
	public int faza=0;
	int faza_zaloha;
	
	bool buchnutie_dorazu_mozne;
	
	// Use this for initialization
	void Start ()
	{
		joint=GetComponent<ConfigurableJoint>();
		
		
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		
		
		// Comparing against the previous tick's faza re-arms the stop sound whenever faza is
		// changed from outside, for example from 1 to 2.
		if(faza_zaloha!=faza)
		{
			buchnutie_dorazu_mozne=true;
		}
		
		faza_zaloha=faza;
		
		
		
		
			
		if(faza==1)
			{
				joint.targetPosition=new Vector3(0,poloha1,0);
				// A null connectedBody makes the joint work against the fixed world frame.
				joint.connectedBody=null;
				
			}
			
			
			if(faza==2)
			{
				joint.targetPosition=new Vector3(0,poloha2,0);
				joint.connectedBody=null;
				
			}
			
		
	}
	
	void OnCollisionEnter(Collision collision){
 
       foreach (ContactPoint contact in collision.contacts) 
		{
       
			if(contact.otherCollider.name.IndexOf("zastavovac_vytahu")>-1)
			{
				if(buchnutie_dorazu_mozne==true)
				{
					buchnutie_dorazu_mozne=false;
				
				transform.Find("gramec").GetComponent<PlaySound>().zahraj_shot("elevator_stop");
				
				}
				
			}

      
    }
}
}

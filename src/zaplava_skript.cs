/*
 * Raises a flood once ragdoll_panko is more than 10 units away vertically. The Rigidbody is pushed
 * up at rychlost every tick until it reaches vrchna_poloha and becomes kinematic. Before
 * _game.failed_vybehlo is set, a head entering marks the character dead. After it is set, tagged
 * body parts entering gain drag, lose gravity and float up on a ConstantForce.
 */
using UnityEngine;

public class zaplava_skript : MonoBehaviour
{
	

	Rigidbody rb;
	
	bool voda_spustena;
	
	Rigidbody panko;
	
	GameObject torso;
	
	public float vrchna_poloha=197;
	
	public float rychlost=1.2f;
	

	// Use this for initialization
	void Start ()
	{
		rb=GetComponent<Rigidbody>();
		panko=GameObject.Find("panko/ragdoll_panko").GetComponent<Rigidbody>();
		
		
		torso=panko.transform.Find("torso").gameObject;
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		
		if(Mathf.Abs(rb.position.y - panko.position.y)> 10)
		{
			
			// This latches: once set, it stays set even if the character comes back near.
			voda_spustena=true;
			
		}
		

		if(voda_spustena)
		{
		rb.velocity=Vector2.up*rychlost;
		}
		
		if(transform.position.y>=vrchna_poloha)
		{
		GetComponent<Rigidbody>().isKinematic=true;
		}
		
		
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.GetComponent<Rigidbody>()!=null)
		{
			if(collider.GetComponent<Buoyancy>()==null)
			{
				
				
				if(collider.name =="head" && !_game.failed_vybehlo)
				{
				
				panko.GetComponent<move_controller_script>().mrtvy=true;
				
				// The trigger is off for 0.3 s, so entries during that window are ignored.
				GetComponent<Collider>().enabled=false;
		
				LeanTween.delayedCall(0.3f,()=>
				{
				
				GetComponent<Collider>().enabled=true;
				
				
				});
				
				
				}
				
				if(_game.failed_vybehlo)
				{
					if(collider.tag=="koncatina" || collider.tag=="ud")
					{
						collider.GetComponent<Rigidbody>().drag=7;
						collider.GetComponent<Rigidbody>().angularDrag=1;
						collider.GetComponent<Rigidbody>().useGravity=false;
						
						panko.useGravity=false;
						
						// The ConstantForce check keeps a part from getting a second force or a
						// second delayed reset.
						if(collider.GetComponent<ConstantForce>()==null)
						{
							
							var cf=collider.gameObject.AddComponent (typeof(ConstantForce)) as ConstantForce;
							
							cf.force=Vector2.up*3;
							
							  LeanTween.rotateZ(panko.gameObject,90,3);
							
							// After a delay from _moje.random_range(7,16), the lift drops from 3
							// to 1 and the part's gravity returns.
							LeanTween.delayedCall(_moje.random_range(7,16),()=>
							{
								cf.force=Vector2.up*1;
								collider.GetComponent<Rigidbody>().useGravity=true;
							});
						}
						
						
					}
					
				}
			 
			}
			
			
		}
	}
}

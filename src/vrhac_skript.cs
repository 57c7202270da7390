/*
 * Holds a Rigidbody kinematic until ragdoll_panko comes within min_vzd in the XY plane. After
 * pauza seconds it releases the body with vektor_rychlosti_vrhnutia, once. With zvuk_elevator set,
 * it plays a start sound, then a loop half a second later. Every half second after that, the loop
 * is muted or set to 0.8 depending on the angular speed about Z.
 */
using UnityEngine;

public class vrhac_skript : MonoBehaviour
{
	Rigidbody rb;
	
	public Vector2 vektor_rychlosti_vrhnutia=Vector2.zero;
	public float min_vzd=5;
	
	Transform panko;
	
	bool predmet_vrhnuty;
	
	public float pauza;
	
	public bool zvuk_elevator;
	PlaySound ps;
	
	// Use this for initialization
	void Start ()
	{
	rb=GetComponent<Rigidbody>();
	rb.isKinematic=true;
	
	panko=GameObject.Find("ragdoll_panko").transform;
	
	if(zvuk_elevator)
	{
	ps=transform.Find("gramec").GetComponent<PlaySound>();
	}
	
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		
		
		if(Vector2.Distance(panko.position,transform.position)<min_vzd)
		{
			
			if(predmet_vrhnuty==false)
			{
				// The flag is set before the delayed call, so later in-range ticks do not queue
				// further launches.
				predmet_vrhnuty=true;
				
				LeanTween.delayedCall(pauza,()=>
				{
			
			rb.isKinematic=false;
			
			rb.velocity=vektor_rychlosti_vrhnutia;
			
			
			print("predmet_vrhnuty = true");
			
			
			if(zvuk_elevator)
			{
				ps.zahraj("elevator_start");
				
				LeanTween.delayedCall(0.5f,()=>
				{
					ps.zahraj("elevator_loop");
				});
			}
			
			});
			
			}
		}
		
		
		
		
		if(zvuk_elevator)
		{
			// In FixedUpdate, Time.deltaTime is the fixed step, so this volume check runs about
			// every 0.5 s of game time.
			prodleva+=Time.deltaTime;
			
			if(prodleva>0.5f)
			{
				prodleva=0;
				
				if(Mathf.Abs(rb.angularVelocity.z)<1)
				{
				
				ps.hlasitost("elevator_loop",0);
				
				}else
				{
					
					ps.hlasitost("elevator_loop",0.8f);
					
				}
				
				
				
				
			}
			
			
		}
		
		
		
	}
	
	float prodleva;

}

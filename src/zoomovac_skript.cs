/*
 * While the torso is inside the trigger and facing right, points the camera at the sibling
 * zoom_bod. It restores the saved target after the torso leaves or turns left. After the restore
 * delay, the object rises 50 units over 2 s and its collider is disabled, so the zone does not
 * fire again.
 */
using UnityEngine;

public class zoomovac_skript : MonoBehaviour
{
Awesome2DCamera awe;
	GameObject target_zaloha;
	
	bool zoomovanie;
	
	float cas_enteru;
	
	// Use this for initialization
	void Start ()
	{
		
		// The target to restore is read 1 s after Start.
		LeanTween.delayedCall(1,()=>{
			
			target_zaloha=Camera.main.GetComponent<Awesome2DCamera>().target;
			
		});
		
		
		awe=Camera.main.GetComponent<Awesome2DCamera>();
		
		
	}
	
	void FixedUpdate()
	{
		if(zoomovanie==true)
		{
			if(move_controller_script.facing_right==false)
			{
				// The flag is cleared first so this tick schedules only one restore.
				zoomovanie=false;
				
				ukonci_zoomovanie(0.1f);
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.name=="torso" && move_controller_script.facing_right==true)
		{
			
			// This cancels a restore still pending from an earlier exit, since those delayed calls
			// are keyed to this gameObject.
			LeanTween.cancel(gameObject);
			
			cas_enteru=Time.time;
        zoomovanie=true;
			
		awe.rychlost_svengu = 0.3f;

         awe.target = transform.parent.Find("zoom_bod").gameObject;

         // The temporary right border is the zoom point's world X.
         awe.border_right_docasny = transform.parent.Find("zoom_bod").position.x;
		}
		
	}
	
	void OnTriggerExit(Collider other)
	{
		
		if(other.name=="torso")
		{
  			 zoomovanie=false;
			 
			ukonci_zoomovanie(2);
			
		}
		
	}
	
	void ukonci_zoomovanie(float cas)
	{
		 LeanTween.delayedCall(gameObject,cas,()=>
			 {
			 awe.target = target_zaloha;
			 awe.rychlost_svengu = awe.rychlost_svengu_zaloha;
			 
			 LeanTween.moveY(gameObject,transform.position.y+50,2).setOnComplete(()=>
			 {
				 
				 GetComponent<Collider>().enabled=false;
				 
			 });
			 
		 });
		
	}
	
	
}

/*
 * Destroys its GameObject oneskorenie seconds after ragdoll_panko first comes within min_vzd in
 * the XY plane. znicene stops later checks, so only one delayed Destroy is queued.
 */
using UnityEngine;

public class zabrana_skript : MonoBehaviour
{
	float vzdialenost;
	
	public float min_vzd=5;
	
	GameObject panko;
	
	public float oneskorenie;
	
	bool znicene;
	
	// Use this for initialization
	void Start ()
	{
		
		panko=GameObject.Find("ragdoll_panko");
		
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		if(znicene)
		{
			return;
		}
		
		vzdialenost= Vector2.Distance(transform.position, panko.transform.position);
		
		
		if(vzdialenost<min_vzd)
		{
			
			print("znicene = true");
			znicene=true;
			
			
			LeanTween.delayedCall(oneskorenie,()=>
				{
			
			Destroy(gameObject);
			
				});
			
		}
		
		
	}
}

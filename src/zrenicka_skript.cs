/*
 * Each frame, turns the zrenicka child about Z to face along the line from the head to the pupil.
 * Atan2 gives -180..180 degrees; with the head directly to the left of the pupil, the angle is 0.
 */
using UnityEngine;

public class zrenicka_skript : MonoBehaviour
{
	Transform zrenicka;
	Transform panko;
	
	// Use this for initialization
	void Start ()
	{
		zrenicka=transform.Find("zrenicka");
		panko=GameObject.Find("panko/ragdoll_panko/head").transform;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		float Opposite = zrenicka.position.y-panko.position.y;
		float Adjacent = zrenicka.position.x-panko.position.x;
		
		float angle = Mathf.Atan2(Opposite,Adjacent) * Mathf.Rad2Deg;

		zrenicka.rotation = Quaternion.Euler(0,0,angle);
		
		
	}
	
	
}

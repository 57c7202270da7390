/*
 * When the torso enters the trigger, tweens the Awesome2DCamera offset to new_offset and the
 * camera's orthographic size to new_zoom, both over 2 s from their current values.
 */
using UnityEngine;

public class zoomovac_offsetu_skript : MonoBehaviour
{
	Awesome2DCamera awe;

	public float new_zoom=5;
	public Vector3 new_offset=Vector3.zero;
	
	// Use this for initialization
	void Start ()
	{
  	awe=Camera.main.GetComponent<Awesome2DCamera>();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnTriggerEnter( Collider other )
    {
        if(other.name=="torso" )
        { 
              // Each entry starts fresh tweens from the current values, so a second entry during a
              // tween restarts the 2 s blend.
              LeanTween.value(gameObject,awe.offset,new_offset, 2).setOnUpdate((Vector3 vec_val)=>
			 {
             awe.offset = vec_val;
             });
			
			
			 LeanTween.value(gameObject,Camera.main.orthographicSize, new_zoom, 2).setOnUpdate((float val)=>
			 {
             Camera.main.orthographicSize = val;
             });
             
        }


    }
	
	
}

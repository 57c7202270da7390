/*
 * Holds one placed object's editable settings in vars and keeps its on-screen helpers in step with
 * them. Start looks up the two limit-marker children and hides them. Each frame, Update locks the
 * rotation when moj_rotate_able is false. While connected_body is set, it also draws a
 * LineRenderer segment to that body and, for names containing joint01 or joint02, shows the
 * markers at the angle or range limits from vars. When no body is connected it only disables the
 * line.
 */
using UnityEngine;
using  System;


/// <summary>
/// Serializable lets Unity show and store vars inline in the inspector of vlastnosti_obj and
/// serialize it as plain data.
/// </summary>
[System.Serializable]
public class vars
{
	 public String name;
	 public int id=1;
	
	 public Color color=Color.white;
	 public bool collide=true;
	 public bool staticc=true;
	 public float density=1;
	
	 public int hero=1;
	
	 public bool limit_angle;
	 public bool limit_range;
	 /// <summary>
	 /// These are degrees. Update applies them as Z rotations of the markers while limit_angle is
	 /// set.
	 /// </summary>
	 public float upper_angle=180; 
	 public float lower_angle=-180;
	 public bool use_motor;
	 public float motor_torque=10;
	 public float motor_speed=10;
	
	 /// <summary>
	 /// These are scaled by lossyScale.x times 0.8 to place the markers; upper_range 2 at scale 1
	 /// gives y = 1.6.
	 /// </summary>
	 public float upper_range=2; 
	 public float lower_range=-2;
	public bool soft;
	
	public bool use2_motor;
	 public float motor_force=100;
	 public float motor2_speed=10;
	
	 public int connected_body_id;
	
	 public String text="text";
	 public String description="";
	
	 public int background=1;
	 public float timer;
	
	 public int group_number;

	 public Vector3 position;
	 public Vector3 rotation;
	 public Vector3 scale;
	
}






public class vlastnosti_obj : MonoBehaviour
{
	
	public vars vars;
	
	//------------------PREMENNE
	
	[Header("------------------------")]
	public bool ukaz_color=true;
	public bool ukaz_collide=true;
	public bool ukaz_static=true;
	public bool ukaz_density=true;
	
	public bool ukaz_soft;
	public bool ukaz_hero;
	
	public bool ukaz_limit_angle;
	public bool ukaz_upper_angle;
	public bool ukaz_lower_angle;
	public bool ukaz_use_motor;
	public bool ukaz_motor_torque;
	public bool ukaz_timer;
	
	public bool ukaz_motor_speed;
	public bool ukaz_limit_range;
	public bool ukaz_upper_range;
	public bool ukaz_lower_range;
 
	public bool ukaz_use2_motor;
	public bool ukaz_motor_force;
	public bool ukaz_motor2_speed;
	
	public bool ukaz_input_field;
	
	public bool moj_scale_able=true;
	public bool moj_rotate_able=true;
	
	public bool moj_copy_able=true;
	public bool moj_delete_able=true;
	
	[Header("------------------------")]
	public bool moj_keep_ratio;
	
	
	
	public Transform obr_limit_lower;
	public Transform obr_limit_upper;
	
	public Rigidbody connected_body;
	
	

	// Use this for initialization
	void Start ()
	{
		// Transform.Find with a plain name searches direct children and returns null when none
		// matches.
		obr_limit_lower=transform.Find("obr_limit_lower");
		obr_limit_upper=transform.Find("obr_limit_upper");
		
		// Objects without the marker children skip the hiding.
		if(obr_limit_lower!=null)
		{
		obr_limit_lower.gameObject.SetActive(false);	
		obr_limit_upper.gameObject.SetActive(false);
		}
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(moj_rotate_able==false)
		{
		// This resets to identity every frame, so any rotation from physics or dragging is undone
		// before rendering.
		transform.rotation=Quaternion.Euler(Vector3.zero);
		}
		
		if(connected_body!=null)
		{
		GetComponent<LineRenderer>().enabled=true;
		// There are two points, this object's world position and the connected Rigidbody's
		// position, refreshed every frame.
		Vector3[] vert={transform.position,connected_body.position};
		GetComponent<LineRenderer>().SetPositions(vert);
		
		
	// This is a substring test on the GameObject name, so "joint01_copy" also matches. Both joint
	// branches run only while a body is connected.
	if(name.IndexOf("joint01")>-1)
	{
	
	if(vars.limit_angle==true)
	{
		obr_limit_lower.gameObject.SetActive(true);
		obr_limit_upper.gameObject.SetActive(true);
		
		// The markers are set as world rotations about Z, so the defaults of -180 and 180 point
		// the same way.
		obr_limit_lower.rotation=Quaternion.Euler(new Vector3(0,0,vars.lower_angle));
		obr_limit_upper.rotation=Quaternion.Euler(new Vector3(0,0,vars.upper_angle));
		
		
	}else
	{
		obr_limit_lower.gameObject.SetActive(false);
		obr_limit_upper.gameObject.SetActive(false);
	}
	}
	
	
	if(name.IndexOf("joint02")>-1)
	{
				
		if(vars.limit_range==true)
	{
		obr_limit_lower.gameObject.SetActive(true);
		obr_limit_upper.gameObject.SetActive(true);
		
		// Example: lower_range -2 at lossyScale.x 1.5 puts the lower marker at local y = -2 · 1.5
		// · 0.8 = -2.4, with x fixed at -0.7.
		obr_limit_lower.transform.localPosition=new Vector3(-0.7f,vars.lower_range*transform.lossyScale.x*0.8f,0);
		obr_limit_upper.transform.localPosition=new Vector3(-0.7f,vars.upper_range*transform.lossyScale.x*0.8f,0);
		
		
		
	}else
	{
		obr_limit_lower.gameObject.SetActive(false);
		obr_limit_upper.gameObject.SetActive(false);
	}
	
	}
	
		
		
		}else
		{
			// This is guarded because an object with no connected body may carry no LineRenderer.
			if(GetComponent<LineRenderer>()!=null)
			{
			GetComponent<LineRenderer>().enabled=false;
			}
			
			
		}
		
	}
	
	
}

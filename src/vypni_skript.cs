using UnityEngine;

public class vypni_skript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
		// The object stays active with its collider; only the mesh stops drawing.
		GetComponent<MeshRenderer>().enabled=false;
		
	}
	
	
	
}

/*
 * Static helpers for other scripts: an inclusive random integer, a GameObject's rotation in the
 * inspector's signed degrees, and a sorting layer set on one renderer or on a whole hierarchy.
 */
using UnityEngine;
using TMPro;


public class _moje {
	
	//toto je v singletone, menilo sa zakazdym v inej scene
	public static GameObject infopanel;
	
	
	
	//------------
	// od aj do su INCLUSIVE!
	public static int random_range(int od_vratane, int do_vratane) {
		// Unity's integer Random.Range excludes its upper bound, so adding 1 makes both ends
		// inclusive; (1, 6) yields 1 to 6.
		int rozdiel = UnityEngine.Random.Range(od_vratane,do_vratane+1);
		rozdiel = Mathf.FloorToInt(rozdiel);
		return rozdiel;
 	}

	
	public static UnityEngine.Vector3 uhol_inspector (GameObject go) {
		//vernut uhol ako v inspectore
		
		float rx = go.transform.rotation.eulerAngles.x;
		// eulerAngles run from 0 to 360; values above 180 become negative, so 270 becomes -90.
		if (rx > 180) { rx -= 360;}
		if (rx < -180) { rx += 360;}
		
		float ry = go.transform.rotation.eulerAngles.y;
		if (ry > 180) { ry -= 360;}
		if (ry < -180) { ry += 360;}
		
		float rz = go.transform.rotation.eulerAngles.z;
		if (rz > 180) { rz -= 360;}
		if (rz < -180) { rz += 360;}
		
		Vector3 novy_uhol = new Vector3 (rx, ry, rz);
		return novy_uhol;
	}
	
	
	public static void nastav_sorting_layer (GameObject obj, string hladina, bool vratane_deti) {
		if (vratane_deti) {
			// GetComponentsInChildren also returns the renderer on obj itself, so the root changes
			// too.
			Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();
			foreach(Renderer rend in renderers) { 
       			rend.sortingLayerName = hladina; 
    		}
		}
		if (! vratane_deti) {
			obj.GetComponent<Renderer>().sortingLayerName = hladina; 
		}
	}

}  //end moje class

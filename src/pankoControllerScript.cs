using UnityEngine;

/// <summary>
/// On animacia_panko: flags set by the hero's animation and read by move_controller_script.
/// </summary>
public class pankoControllerScript : MonoBehaviour {

	public bool chytenie_sa;      // animacia chyta rimsu, move_controller ho po precitani zhodi
	public bool prisavka_predna;  // predne chodidlo drzi zem
	public bool prisavka_zadna;   // zadne chodidlo drzi zem
}

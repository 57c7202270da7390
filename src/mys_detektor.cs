using UnityEngine;

/// <summary>
/// On every editable object in the editor; drag_camera_skript counts the selection by it.
/// </summary>
public class mys_detektor : MonoBehaviour {

	// ako obdlznik_selector_skript: oznaci sa len objekt, ktory je este priamo v editacia
	void OnMouseDown() {
		if (transform.parent != null && transform.parent.name == "editacia") {
			Camera.main.GetComponent<drag_camera_skript>().oznac_objekt(gameObject);
		}
	}

	// drag() pri stlaceni odpratal obdlznik; po pusteni ho zapnem, aby oznaceny objekt oramoval
	void OnMouseUp() {
		Camera.main.GetComponent<drag_camera_skript>().obdlznik.gameObject.SetActive(true);
	}
}

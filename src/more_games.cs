using UnityEngine;

public class more_games : MonoBehaviour {

	// ta ista stranka studia ako goto_link.link
	public static void more_click() {
		Application.OpenURL("http://studio.example");
	}
}

using UnityEngine;

/// <summary>
/// On the main camera; zmen_kurzor calls it when the pointer enters or leaves a level button.
/// </summary>
public class set_cursor : MonoBehaviour {

	public Texture2D kurzor_ruka;

	// ruka nad tlacidlom
	public void OnMouseEnter() {
		Cursor.SetCursor(kurzor_ruka, Vector2.zero, CursorMode.Auto);
	}

	// null vrati systemovy kurzor
	public void OnMouseExit() {
		Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
	}
}

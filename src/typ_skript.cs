using UnityEngine;

/// <summary>
/// On each limb: obr holds one sprite per hero type, type 1 at index 0.
/// </summary>
public class typ_skript : MonoBehaviour {

	public Sprite[] obr;

	public void nastav_typ() {
		GetComponent<SpriteRenderer>().sprite = obr[_menu.typ - 1];
	}
}

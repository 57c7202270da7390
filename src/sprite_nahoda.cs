/*
 * Gives this object's SpriteRenderer a random sprite from obrazky when it starts.
 */
using UnityEngine;

public class sprite_nahoda : MonoBehaviour {

	public Sprite[] obrazky;

	// Use this for initialization
	void Start () {
		// An empty array only prints an error.
		if (obrazky.Length > 0) {
			int cislo = _moje.random_range (0, obrazky.Length - 1);
			transform.GetComponent<SpriteRenderer> ().sprite = obrazky [cislo];
		} else {
			print ("CHYBA !!!  nemas priradene ziadne obrazky!!!");
		}

	}
}

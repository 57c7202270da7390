using UnityEngine;

/// <summary>
/// A star of the level: a hero limb's touch, while the level is still played, counts it into well_done_skript.pocet_hviezd, shows it
/// in Canvas/hviezdicky and takes it away.
/// </summary>
public class hviezdicka_skript : MonoBehaviour {

	Transform hviezdicky;

	void Start() {
		hviezdicky = GameObject.Find("Canvas/hviezdicky").transform;
	}

	void OnTriggerEnter(Collider other) {
		if (other.tag == "koncatina" && !_game.well_done_vybehlo) {
			well_done_skript.pocet_hviezd++;
			hviezdicky.Find("hviezda0" + well_done_skript.pocet_hviezd).gameObject.SetActive(true);
			gameObject.SetActive(false);
		}
	}
}

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

/// <summary>
/// Applies the sound choices that prepni_button saves ("music_volume", "sound_fx_volume": 0 on,
/// -80 off) to the mixer and to the toggle buttons, also when its scene starts.
/// </summary>
public class player_prefs : MonoBehaviour {

	public AudioMixer masterMixer;

	void Start() {
		nacitaj();
		nastav_tlacidla_zvuku();
	}

	// chybajuci kluc vrati 0, teda zapnute
	bool zapnute(string kluc) {
		return PlayerPrefs.GetInt(kluc) == 0;
	}

	public void nacitaj() {
		if (zapnute("music_volume")) {
			masterMixer.SetFloat("music_volume", _menu.zmena_decibelov_music);
		} else {
			masterMixer.SetFloat("music_volume", -80f);
		}
		if (zapnute("sound_fx_volume")) {
			masterMixer.SetFloat("sound_fx_volume", _menu.zmena_decibelov_sound_fx);
		} else {
			masterMixer.SetFloat("sound_fx_volume", -80f);
		}
	}

	// tlacidla sa rozoznavaju podla mena, ako v prepni_button
	public void nastav_tlacidla_zvuku() {
		prepni_button[] tlacidla = FindObjectsOfType(typeof(prepni_button)) as prepni_button[];
		foreach (prepni_button tlacidlo in tlacidla) {
			string kluc = "";
			if (tlacidlo.name == "music_btn" || tlacidlo.name == "music_toggle") { kluc = "music_volume"; }
			if (tlacidlo.name == "sound_fx_btn" || tlacidlo.name == "sound_fx_toggle") { kluc = "sound_fx_volume"; }
			if (kluc == "") {
				continue;
			}
			tlacidlo.zapnuty = zapnute(kluc);
			if (tlacidlo.zapnuty) {
				tlacidlo.GetComponent<Image>().sprite = tlacidlo.myFirstImage;
			} else {
				tlacidlo.GetComponent<Image>().sprite = tlacidlo.mySecondImage;
			}
		}
	}
}

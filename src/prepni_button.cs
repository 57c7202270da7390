/*
 * Switches music or sound effects on or off, chosen by this GameObject's name. It sets the mixer's
 * exposed volume, swaps the button sprite, stores the state in PlayerPrefs, then calls pp's
 * nacitaj and nastav_tlacidla_zvuku.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class prepni_button : MonoBehaviour {

    public Sprite myFirstImage;  // your first image 
    public Sprite mySecondImage; // second image
    public AudioMixer masterMixer;
    public player_prefs pp;
    private Image image;

    public bool zapnuty = true;

    void Start() {
        image = GetComponent<Image>();
    }

    public void prepni() {
        zapnuty = !zapnuty;
        // With any other object name, no volume changes, but zapnuty still flips and the save and
        // pp calls still run.
        if(gameObject.name == "music_btn" || gameObject.name == "music_toggle"){
            if(zapnuty){
                // The mixer gets its level from _menu, while PlayerPrefs stores only 0 for on or
                // -80 for off.
                masterMixer.SetFloat("music_volume", _menu.zmena_decibelov_music);
                image.sprite = myFirstImage;
                PlayerPrefs.SetInt("music_volume", 0);
            }else{
                // -80 dB is the lowest AudioMixer level, which silences the group.
                masterMixer.SetFloat("music_volume", -80f);
                image.sprite = mySecondImage;
                PlayerPrefs.SetInt("music_volume", -80);
            }
        }

        if(gameObject.name == "sound_fx_btn" || gameObject.name == "sound_fx_toggle"){
            if(zapnuty){
                masterMixer.SetFloat("sound_fx_volume", _menu.zmena_decibelov_sound_fx);
                image.sprite = myFirstImage;
                PlayerPrefs.SetInt("sound_fx_volume", 0);
            }else{
                masterMixer.SetFloat("sound_fx_volume", -80f);
                image.sprite = mySecondImage;
                PlayerPrefs.SetInt("sound_fx_volume", -80);
            }
        }

        // Saving before the pp calls means the new values are already written when they run.
        PlayerPrefs.Save();

        pp.nacitaj();
        pp.nastav_tlacidla_zvuku();
    }
}

/*
 * Looks up a child of this object by the name passed in and drives that child's AudioSource:
 * playing, stopping, one-shot playback, volume and a playing check. The lookup is repeated on
 * every call.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaySound : MonoBehaviour
{
    public void zahraj(string str){
        // Find returns null when no child matches the name, and the GetComponent call then throws;
        // every method below behaves the same way.
        AudioSource audioSource = transform.Find(str).GetComponent<AudioSource>();
        audioSource.Play();
    }

    public void zastav(string str){
        AudioSource audioSource = transform.Find(str).GetComponent<AudioSource>();
        audioSource.Stop();
    }

    public void zahraj_shot(string str){
        AudioSource audioSource = transform.Find(str).GetComponent<AudioSource>();
        AudioClip clip = audioSource.clip;
        audioSource.PlayOneShot(clip, 1);
    } 

    public void zahraj_shot_nanovo(string str){
        AudioSource audioSource = transform.Find(str).GetComponent<AudioSource>();
        AudioClip clip = audioSource.clip;
        // Stopping first cuts off what the source is already playing, so the clip restarts instead
        // of layering over an earlier shot.
        audioSource.Stop();
        audioSource.PlayOneShot(clip, 1);
    } 

    public void hlasitost(string str, float volume){
        AudioSource audioSource = transform.Find(str).GetComponent<AudioSource>();
        audioSource.volume = volume;
    }

    public bool is_playing(string str){
        AudioSource audioSource = transform.Find(str).GetComponent<AudioSource>();
        return audioSource.isPlaying;
    }
}

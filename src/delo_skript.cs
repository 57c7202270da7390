/*
 * A cannon that fires when an object tagged "koncatina" enters its trigger while it is ready.
 * Firing plays the barrel animation, shows the blast and spawns a copy of the hidden ball under
 * the "bordel" object. It re-arms after three seconds.
 */
using UnityEngine;

public class delo_skript : MonoBehaviour {

	private bool ready = true;

	private void Awake () {
		// The template ball is hidden, so only spawned copies appear.
		transform.Find("delova_gula").gameObject.SetActive(false);
		}// *** Awake ***
	private void Start () {
		}// *** Start ***
	private void Update () {
	}// *** Update ***


	private void set_ready_true() {
		ready = true;
		}// *** set_ready_true ***
	private void set_ready_false() {
		ready = false;
		}// *** set_ready_false ***

	private void OnTriggerEnter(Collider other) {
		if (ready && other.tag == "koncatina") {
			vystrel_delovu_gulu();	
			}// if
		}// *** OnTriggerEnter ***

	private void vystrel_delovu_gulu() {
		ready = false;
		transform.Find("stojan/hlaven").GetComponent<Animation>().Play();
		transform.Find("vybuch01").gameObject.SetActive(true);
		GameObject gula = transform.Find("delova_gula").gameObject;
		GameObject copy = Instantiate(gula, GameObject.Find("bordel").transform, true);
		copy.SetActive(true);
		
		// The copy is retagged "poda" and the blast hidden at 2 s, but ready returns only at 3 s,
		// so shots are at least 3 s apart.
		LeanTween.delayedCall(2f, ()=>{
			copy.tag = "poda";
			transform.Find("vybuch01").gameObject.SetActive(false);
			});
		LeanTween.delayedCall(3f, ()=>{
			ready = true;
			});

		}// *** vystrel_delovu_gulu ***

	}

/*
 * An arrow shooter. It fires when a "koncatina" object enters its trigger while ready is set and
 * more than pauza seconds have passed since the last shot. Each shot plays its animation and
 * spawns a copy of the hidden sip01 under "bordel", for at most pocet_vystrelov shots.
 */
using UnityEngine;

public class flusatko_skript : MonoBehaviour {


	public int pocet_vystrelov = 9999;
	public float pauza;
	float cas = 0;
	bool ready;


	private void Awake () {
		transform.Find("sip01").gameObject.SetActive(false);
		}// *** Awake ***
	private void Start () {
		}// *** Start ***
	private void Update () {
		cas += Time.deltaTime;	
		}// *** Update ***


	private void set_ready_true() {
		ready = true;
		}// *** set_ready_true ***
	private void set_ready_false() {
		ready = false;
		}// *** set_ready_false ***

	private void OnTriggerEnter(Collider other) {
		if (ready && cas > pauza && other.tag == "koncatina") {
			vystrel_sip();	
			}// if
		}// *** OnTriggerEnter ***

	private void vystrel_sip() {
		if (pocet_vystrelov > 0) {
			pocet_vystrelov -= 1;
			cas = 0;
			ready = false;
			GetComponent<Animation>().Play();
			GameObject sip = transform.Find("sip01").gameObject;
			GameObject copy = Instantiate(sip, GameObject.Find("bordel").transform, true);
			copy.SetActive(true);
			}// if
		// When the last shot is used, the sip_anim child is hidden.
		if (pocet_vystrelov == 0) {
			transform.Find("sip_anim").gameObject.SetActive(false);
			}// if
		}// *** vystrel_sip ***

	}

/*
 * Counts a limb's contacts of three kinds: "poda" floors, "piest" objects (from collisions or
 * triggers) and objects with drtic_skript. cekni_dotyk turns the counts into flags after every
 * enter or exit, and FixedUpdate times how long each flag has held. A crush happens when the
 * crusher is aktivny, has been touched for longer than its min_cas_drtenia and moves slower than
 * its max_rychlost_drtenia. It then calls pusti_sa if vysenie is set, ignores collisions with the
 * crusher, calls zahraj_kost and sets the limb's napatie_skript zivot to 0.
 */
using UnityEngine;

public class dotyk_koncatina : MonoBehaviour {

	[HideInInspector] public int pocet_dotykov;
	public bool dotyk;
	[HideInInspector] public float cas_nedotyku;
	[HideInInspector] public int pocet_dotykov_piest;
	public bool dotyk_piest;
	public float cas_dotyku_piest;
	[HideInInspector] public int pocet_dotykov_drtic;
	public bool dotyk_drtic;
	public float cas_dotyku_drtic;
	private float min_cas_drtenia;
	private float max_rychlost_drtenia;
	private Rigidbody drtic;
	private bool rozdrteny;
	
	/// <summary>
	/// Holds the strength of the last "piest" touched that has sila_skript; cekni_dotyk resets it
	/// to 0 once no "piest" is touched.
	/// </summary>
	[HideInInspector] public float sila_objektu = 1f;
	
	move_controller_script mcs;
	
	private void Start () {
		mcs = GameObject.Find("panko/ragdoll_panko").GetComponent<move_controller_script>();
		}// *** Start ***

	private void OnCollisionEnter(Collision collision) {
		if (collision.collider.tag == "piest") {
			pocet_dotykov_piest += 1;
			if (collision.collider.GetComponent<sila_skript>() != null) {
				sila_objektu = collision.collider.GetComponent<sila_skript>().sila_objektu;
				// The flag is cleared on the piest itself, so only the first limb to touch it sets
				// odpadni.
				if (collision.collider.GetComponent<sila_skript>().odpadni_po_dotyku) {
					collision.collider.GetComponent<sila_skript>().odpadni_po_dotyku = false;
					mcs.odpadni = true;
					}
				}// if
			}// tag piest
		if (collision.collider.gameObject.tag == "poda") {
			pocet_dotykov += 1;
			}// if
		if (collision.collider.gameObject.GetComponent<drtic_skript>() != null) {
			pocet_dotykov_drtic += 1;
			// Only the last crusher touched is kept, with its limits copied when contact starts.
			drtic = collision.collider.gameObject.GetComponent<Rigidbody>();
			min_cas_drtenia = collision.collider.gameObject.GetComponent<drtic_skript>().min_cas_drtenia;
			max_rychlost_drtenia = collision.collider.gameObject.GetComponent<drtic_skript>().max_rychlost_drtenia;
			}// if
		cekni_dotyk();
		}// *** OnCollisionEnter ***
	private void OnCollisionExit(Collision collision) {
		if (collision.collider.tag == "piest") {
			pocet_dotykov_piest -= 1;
			}// tag piest
		if (collision.collider.gameObject.tag == "poda") {
			pocet_dotykov -= 1;
			}// if
		if (collision.collider.gameObject.GetComponent<drtic_skript>() != null) {
			pocet_dotykov_drtic -= 1;
			}// if
		cekni_dotyk();
		}// *** OnCollisionExit ***

	private void OnTriggerEnter(Collider other) {
		if (other.tag == "piest") {
			pocet_dotykov_piest += 1;
			if (other.GetComponent<sila_skript>() != null) {
				sila_objektu = other.GetComponent<sila_skript>().sila_objektu;
				if (other.GetComponent<sila_skript>().odpadni_po_dotyku) {
					other.GetComponent<sila_skript>().odpadni_po_dotyku = false;
					mcs.odpadni = true;
					}// if
				}// if
			}// tag piest
		cekni_dotyk();
		}// *** OnTriggerEnter ***
		
	private void OnTriggerExit(Collider other) {
		if (other.tag == "piest") {
			pocet_dotykov_piest -= 1;
			}// if
		cekni_dotyk();
		}// *** OnTriggerExit ***
		
	private void cekni_dotyk() {
		if (pocet_dotykov > 0) {
			dotyk = true;
			} else {
			dotyk = false;
			}// if

		if (pocet_dotykov_piest > 0) {
			dotyk_piest = true;
			} else {
			dotyk_piest = false;
			sila_objektu = 0;
			}// if
			
		if (pocet_dotykov_drtic > 0) {
			dotyk_drtic = true;
			} else {
			dotyk_drtic = false;
			}// if
		}// *** cekni_dotyk ***

	private void FixedUpdate () {
		// A disabled collider sends no exit events, so the floor and piest counts and flags are
		// zeroed here; the crusher count is not.
		if (!GetComponent<Collider>().enabled) {
			pocet_dotykov = 0;
			pocet_dotykov_piest = 0;
			dotyk = false;
			dotyk_piest = false;
			}// if
		if (! dotyk) {
			cas_nedotyku += Time.deltaTime;
			} else {
			cas_nedotyku = 0;
			}// if
		if (dotyk_piest) {
			cas_dotyku_piest += Time.deltaTime;
			} else {
			cas_dotyku_piest = 0;
			}// if
		if (dotyk_drtic) {
			cas_dotyku_drtic += Time.deltaTime;
			} else {
			cas_dotyku_drtic = 0;
			}// if

		// drtic stays set after contact ends, but cas_dotyku_drtic then drops to 0. Example: with
		// limits 1 and 0.5, the crush needs over 1 s of contact with the crusher moving below 0.5.
		if (drtic != null) {
			if (drtic.GetComponent<drtic_skript>().aktivny) {
				if (cas_dotyku_drtic > min_cas_drtenia) {
					
					if (drtic.velocity.magnitude < max_rychlost_drtenia) {
						if (!rozdrteny) {
							
							if (move_controller_script.vysenie) {
								mcs.pusti_sa();
								}
							
							// Nothing here resets rozdrteny, so this block runs at most once per
							// component.
							rozdrteny = true;
							Physics.IgnoreCollision(drtic.gameObject.GetComponent<Collider>(), GetComponent<Collider>());
							mcs.zahraj_kost();
							if (GetComponent<napatie_skript>() != null) {
								GetComponent<napatie_skript>().zivot = 0;
								}// napatie
							}// if
						}// if

					}// if
				}// if						
			}// if
		}// *** FixedUpdate ***

	}// *** class ***

/*
 * Decides whether a capsule body part is being crushed. It records touching colliders that have a
 * Rigidbody, are tagged "poda" or "piest" and lack dobrak_skript. Every half second it checks
 * whether any of their bounding boxes contains either of two child detector points. Two positive
 * checks in a row set je_drteny, and any negative check resets the streak.
 */
using System.Collections.Generic;
using UnityEngine;

public class dotyk_drtenie : MonoBehaviour {

	// zistuje, ci dotyk vyvolal drtenie (ultimate death)
	
	[HideInInspector] public int pocet_dotykov;
	CapsuleCollider kapsla;
	public List<Collider> objekty = new List<Collider>();
	public bool je_drteny;
	/// <summary>
	/// The first check comes 0.25 s after start, then one every 0.5 s.
	/// </summary>
	float casik = 0.25f;
	
	bool doslo_k_drteniu;
	public int pocet_drtiacich_cyklov;
	Transform detektor_drtenia1;
	Transform detektor_drtenia2;
	
	private void Start () {
		kapsla = GetComponent<CapsuleCollider>();
		detektor_drtenia1 = kapsla.transform.Find("detektor_drtenia1");
		detektor_drtenia2 = kapsla.transform.Find("detektor_drtenia2");
		}// *** Start ***

	private void OnCollisionEnter(Collision collision) {
		if (collision.collider.GetComponent<Rigidbody>() != null && collision.collider.GetComponent<dobrak_skript>() == null) {
			if (collision.collider.gameObject.tag == "poda" || collision.collider.gameObject.tag == "piest") {
				pocet_dotykov += 1;
				// Colliders stay in the list after the contact ends; only the counter drops, so
				// earlier contacts are still tested.
				if (!objekty.Contains(collision.collider)) {
					objekty.Add(collision.collider);
					}// if
				}// if
			}// if
		}// *** OnCollisionEnter ***
	private void OnCollisionExit(Collision collision) {
		if (collision.collider.GetComponent<Rigidbody>() != null && collision.collider.GetComponent<dobrak_skript>() == null) {
			if (collision.collider.gameObject.tag == "poda" || collision.collider.gameObject.tag == "piest") {
				pocet_dotykov -= 1;
				}// if
			}// if
		}// *** OnCollisionExit ***
		
	private void FixedUpdate () {
		casik -= Time.deltaTime;
		if (casik < 0) {
			casik = 0.5f;
			cekni_drtenie();
			}// if
		}// *** FixedUpdate ***
	
	private void cekni_drtenie() {
		// No checks run in the first 3 s after level load.
		if (Time.timeSinceLevelLoad < 3) {
			return;
			}// if
		
		doslo_k_drteniu = false;
		foreach (Collider obj in objekty) {

			if (obj != null) {
				if (obj.bounds.Contains(detektor_drtenia1.position)) {
					doslo_k_drteniu = true;	
					}// if
				if (obj.bounds.Contains(detektor_drtenia2.position)) {
					doslo_k_drteniu = true;	
					}// if
				}// if
			}// foreach

		if (doslo_k_drteniu) {
			pocet_drtiacich_cyklov += 1;
		} else {
			pocet_drtiacich_cyklov = 0;	
			}// if
		
		// Example: positive checks at 3.5 s and 4.0 s give counts 1 and 2, so je_drteny is set on
		// the second.
		if (pocet_drtiacich_cyklov > 1) {
			je_drteny = true;
			print("je_drteny");
		} else {
			je_drteny = false;
			}// if
		}// *** cekni_drtenie ***

	}

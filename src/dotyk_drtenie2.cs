using UnityEngine;
using System.Collections.Generic;

public class dotyk_drtenie2 : MonoBehaviour {

	// zistuje, ci dotyk vyvolal drtenie (ultimate death)
	
	[HideInInspector] public int pocet_dotykov;
	CapsuleCollider kapsla;
	public List<Collider> objekty = new List<Collider>();
	public bool je_drteny;
	float casik = 0.25f;
	
	bool doslo_k_drteniu;
	public int pocet_drtiacich_cyklov;
	/// <summary>
	/// The capsule centre is in local space and is taken once in Start; each check turns it into
	/// world space before testing it against world-space bounds.
	/// </summary>
	Vector3 detektor_drtenia1;
	
	private void Start () {
		kapsla = GetComponent<CapsuleCollider>();
		detektor_drtenia1 = kapsla.center;
		}// *** Start ***

	private void OnCollisionEnter(Collision collision) {
		if (collision.collider.GetComponent<Rigidbody>() != null && collision.collider.GetComponent<dobrak_skript>() == null) {
			if (collision.collider.gameObject.tag == "poda" || collision.collider.gameObject.tag == "piest") {
				pocet_dotykov += 1;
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
		if (Time.timeSinceLevelLoad < 3) {
			return;
			}// if
		
		doslo_k_drteniu = false;
		// While the capsule is a trigger the stored colliders are dropped, so nothing lying beside
		// it counts as crushing.
		if (kapsla.isTrigger) {// ked lezi na zemi
			objekty.Clear();
			}
		foreach (Collider obj in objekty) {
			if (obj != null) {
				if (obj.bounds.Contains(transform.TransformPoint(detektor_drtenia1))) {
					doslo_k_drteniu = true;	
					}// if
				}// if
			}// foreach

		if (doslo_k_drteniu) {
			pocet_drtiacich_cyklov += 1;
			} else {
			pocet_drtiacich_cyklov = 0;	
			}// if
		
		// Needs three checks in a row, about 1 to 1.5 s of overlap.
		if (pocet_drtiacich_cyklov > 2) {
			je_drteny = true;
			print("je_drteny " + name);
			GetComponent<napatie_skript>().urvi = true; // aby urval hned a neplakal 2 sekundy bo ked snazi sa sohnut tak zostava
			Debug.Break();
			}	else {
			je_drteny = false;
			}// if
		}// *** cekni_drtenie ***

	}

/*
 * Calls the move controller's zahraj_blood when a body part whose object name contains "breakable"
 * moves faster than 10 units per second, at most once per half second.
 */
using UnityEngine;

public class crevo_skript : MonoBehaviour {
		
	public Rigidbody pripojene_body;
	public bool mimo_tela;
	private bool is_breakable;
	private Rigidbody rb;
	private Transform panko;
	private move_controller_script mcs;
	private float cas_posledneho_hrania;
	
	private void Start () {
		panko = GameObject.Find("ragdoll_panko").transform;
		mcs = panko.GetComponent<move_controller_script>();
		rb = GetComponent<Rigidbody>();
		if (name.IndexOf("breakable") > -1) {
			is_breakable = true;
			}
		}// *** Start ***

	private void FixedUpdate () {
		// Time since the last call; it starts at zero, so the first call can happen once 0.5 s of
		// physics time has passed.
		cas_posledneho_hrania = cas_posledneho_hrania + Time.deltaTime;
	 
		if (is_breakable) {
			if (rb.velocity.magnitude > 10 && cas_posledneho_hrania > 0.5f) {
				mcs.zahraj_blood();
				cas_posledneho_hrania = 0;
				}
			}
		}// *** FixedUpdate ***
	}

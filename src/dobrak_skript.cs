/*
 * Objects carrying this are left out of dotyk_drtenie's contact counting. It also holds
 * odpadavacia_rychlost.
 */
using UnityEngine;
public class dobrak_skript : MonoBehaviour {

	[Tooltip("ak 0 tak sa ignoruje = neodpadne")]
	public float odpadavacia_rychlost;

	private void Start () {
	}// *** Start ***
	}

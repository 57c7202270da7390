/*
 * Holds an inspector-set list of objects and an ordinal number; it has no behaviour of its own.
 */
using System.Collections.Generic;
using UnityEngine;
public class group_skript : MonoBehaviour {

	public List<GameObject> objekty = new List<GameObject>();
	public int poradove_cislo;

	 private void Start () {
	}// *** Start ***
	}

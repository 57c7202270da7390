using UnityEngine;

/// <summary>
/// On pistons: how strong the piston is against the limbs it touches (dotyk_koncatina).
/// </summary>
public class sila_skript : MonoBehaviour {

	public float sila_objektu = 1;
	public bool odpadni_po_dotyku; // prvy dotyk zhodi panka, potom sa zmaze
}

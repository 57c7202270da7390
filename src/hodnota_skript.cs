using UnityEngine;

/// <summary>
/// Values carried by a trigger; valec_skript reads hodnoty[0] as the roller's torque.
/// </summary>
public class hodnota_skript : MonoBehaviour {

	public float[] hodnoty;
}

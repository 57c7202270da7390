using UnityEngine;

/// <summary>
/// Holds only a strength value, 50 by default, with no behaviour of its own.
/// </summary>
public class nastavenie_trigger : MonoBehaviour {

    public float sila = 50;

    // Use this for initialization
    void Start() {

    }
}

using UnityEngine;

public class singleton : MonoBehaviour {

	// zapise spravu do logu
	public static void log(string sprava) {
		Debug.Log(sprava);
	}
}

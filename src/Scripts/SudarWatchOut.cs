using UnityEngine;

public class SudarWatchOut : MonoBehaviour {

	// stoji samo na zivotinjama jedne strane: kad ih dodirne druga, kraj igre
	void OnTriggerEnter2D(Collider2D collider) {
		GameObject.Find ("Kontrola").GetComponent<KontrolaWatchOut> ().Poginuo ();
	}
}

/*
 * Sets the score text to 0 and shows the saved coin total (default 0) at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDClashOfPets : MonoBehaviour {

	public Text scoreTXT;	// skor
	public Text coinsTXT;	// novcici


	void Start() {
		scoreTXT.text = 0.ToString();
		coinsTXT.text = PlayerPrefs.GetInt ("brojKoina", 0).ToString ();
	}
}

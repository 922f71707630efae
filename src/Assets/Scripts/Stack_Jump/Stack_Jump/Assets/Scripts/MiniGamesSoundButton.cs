/*
 * Toggles sound. A click flips Constants.muzika, mutes or unmutes the AudioListener, saves 0 or 1
 * under MuzikaOn and shows the matching icon. Enabling the object redraws the icon from the
 * current flag.
 */
using UnityEngine;

public class MiniGamesSoundButton : MonoBehaviour {

	public static GameObject soundButtonInstance;

	public GameObject ikonicaZvukOn;
	public GameObject ikonicaZvukOff;

	void Awake () {
		// Holds the most recently awakened button's object, so another object can reach it.
		soundButtonInstance = gameObject;
	}

	void OnEnable () {
		PodesiIkonicu ();
	}

	public void SoundButtonClicked () {
		if (Constants.muzika) {
			Constants.muzika = false;
			AudioListener.volume = 0;
			PlayerPrefs.SetInt ("MuzikaOn", 0);
		} else {
			Constants.muzika = true;
			AudioListener.volume = 1;
			PlayerPrefs.SetInt ("MuzikaOn", 1);
		}
		PodesiIkonicu ();
	}

	void PodesiIkonicu () {
		ikonicaZvukOn.SetActive (Constants.muzika);
		ikonicaZvukOff.SetActive (!Constants.muzika);
	}
}

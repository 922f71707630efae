/*
 * Shows the Tap the Color tutorial screen only on the first start in each app session. A static
 * flag remembers that it has been shown, across scene reloads but not app restarts. Later starts
 * go straight to the main screen. While the tutorial is up, the first mouse release dismisses it
 * and shows the main screen and UI.
 */
using UnityEngine;

public class PodesiNaPocetkuTapTheColor : MonoBehaviour {

	public GameObject glavniEkran;
	public GameObject[] UIObjects;

	public static bool prikazaoTut = false;

	// Use this for initialization
	void Start () {
		if(prikazaoTut == false)
		{
			prikazaoTut = true;
			// The UI stays hidden while the tutorial covers the screen.
			for(int i = 0; i < UIObjects.Length; i++)
			{
				UIObjects[i].SetActive(false);
			}
		}
		else
		{
			this.gameObject.SetActive (false);
			glavniEkran.SetActive (true);
			for(int i = 0; i < UIObjects.Length; i++)
			{
				UIObjects[i].SetActive(true);
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
		// Any release counts, with no check of where it landed.
		if (Input.GetMouseButtonUp (0)) {


			this.gameObject.SetActive (false);
			glavniEkran.SetActive (true);
			for(int i = 0; i < UIObjects.Length; i++)
			{
				UIObjects[i].SetActive(true);
			}
		}

	}
}

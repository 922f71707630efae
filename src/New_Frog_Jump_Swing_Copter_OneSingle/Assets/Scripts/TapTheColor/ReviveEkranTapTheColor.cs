/*
 * Runs the two revive screens of Tap the Color, chosen by prviEkran. The second screen offers
 * doubled coins, based on the static brojOsvojenihnovcica. Escape, No and x either end the offer
 * through the TapTheColorKontroler or, on the first screen, switch to the missing-bonus view. Yes
 * asks Komunikacija to play a rewarded video.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReviveEkranTapTheColor : MonoBehaviour {

	[Header("Prvi Ekran")]
	public static int brojOsvojenihnovcica = 0;
	public bool prviEkran;
	public GameObject missingBonus;

	[Header("Drugi Ekran")]
	public Text brojKoinaBonus;

	[Header("Zajednicko")]
	public Camera HudCamera;
	public TapTheColorKontroler kontrola;

	private string rez2dKamera = string.Empty;

	string pom = string.Empty;

	void OnEnable()
	{
		if (!prviEkran) {
			// For example, 7 coins won shows "+ 14"; the first screen does not show a coin count.
			int duplaNovcica = brojOsvojenihnovcica * 2;
			brojKoinaBonus.text = "+ " + duplaNovcica;
		} else {
		}
	}

	void OnDisable()
	{
		
	}


	void Update()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// When the Constants flag is set, Escape only asks Komunikacija to dismiss that
			// overlay.
			if (Constants.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				if (!prviEkran) {
					kontrola.PoginuoSigurno ();
				} else {
					missingBonus.SetActive (true);
					this.gameObject.SetActive (false);
				}
			}
		}




		if (Input.GetMouseButtonDown (0)) {






			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);



			// Only names that contain "Dugme" are animated, so other hit objects get no press
			// effect.
			if (rez2dKamera.Contains ("Dugme")) {
				AnimacijaDugmeta (rez2dKamera, 0);
			}

		} else if (Input.GetMouseButtonUp (0)) {

			string rez2 = RaycastFunct2DCamera (Input.mousePosition);

			if (rez2dKamera.Contains ("Dugme")) {
				AnimacijaDugmeta (rez2dKamera, 1);
			}

			// A click needs the same name on press and release. Two empty hits also match, but an
			// empty name matches no branch in KlikNa2DObjekat.
			if (rez2dKamera == rez2) {
				KlikNa2DObjekat (rez2);
			} 
		}
		
	}


	void KlikNa2DObjekat(string imeObjekta)
	{
		// No and x behave the same: the second screen declines the doubled coins, and the first
		// screen switches to the missing-bonus view.
		if (imeObjekta == "NoDugme") {
			if (!prviEkran) {
				kontrola.NeDodajKoineAkoVideoNijeOdgledan ();
				Debug.Log ("I am getting error here NO BUTTON");
			} else {
				missingBonus.SetActive (true);
				this.gameObject.SetActive (false);
			}
		} else if (imeObjekta == "xDugme") {
			if (!prviEkran) {
				kontrola.NeDodajKoineAkoVideoNijeOdgledan ();
				Debug.Log ("I am getting error here");
			} else {
				missingBonus.SetActive (true);
				this.gameObject.SetActive (false);
			}
		} else if(imeObjekta == "YesDugme") {
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("PustiVideoReklame", "minigames");
			}
		}
	}





	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
		
		
	}

	/// <summary>
	/// A 3D physics ray through the HUD camera, up to 30 units, returning the hit name or an empty
	/// string.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{

		RaycastHit hitFarther;
		Ray rayFarther = HudCamera.ScreenPointToRay (tach + (Vector3.forward * 4.71f));
		if (Physics.Raycast (rayFarther, out hitFarther, 30)) {

			return hitFarther.transform.name;


		} else {
			return string.Empty;
		}

	}



}

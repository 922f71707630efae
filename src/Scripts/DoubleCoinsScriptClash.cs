/*
 * Runs a yes/no prompt offering a video for extra coins. Each frame it handles Escape and mouse
 * press/release, hit-testing through hudKamera. A button acts only when press and release land on
 * the same object. "Yes" asks the Komunikacija object to play a video. "No" and Escape close the
 * prompt and open drugiEkranZaVideo or krajEkran, depending on whether
 * Constants.brojacPartijaMiniGames is even.
 */
using UnityEngine;
public class DoubleCoinsScriptClash : MonoBehaviour {

	public Camera hudKamera;
	public AudioSource KlikZvuk;
	
	/// <summary>
	/// Name of the object hit on press, or empty; release compares against it.
	/// </summary>
	private string rez;

	public GameObject drugiEkranZaVideo;
	public GameObject loader;
	public KontrolaWatchOut kontrola;
	public GameObject krajEkran;

	/// <summary>
	/// Button last pressed, kept so that release un-presses the same object even if the pointer has
	/// moved.
	/// </summary>
	private string pom = string.Empty;

	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable () {
		
	}
	
	void Update () {
		// With the Constants.Chartboost flag set, Escape only sends the dismiss message; otherwise
		// it behaves like "No".
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Constants.Chartboost) {
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				// Even counter opens drugiEkranZaVideo, odd opens krajEkran; e.g. a counter of 4
				// opens drugiEkranZaVideo.
				if(Constants.brojacPartijaMiniGames % 2 == 0){
					drugiEkranZaVideo.SetActive(true);
					gameObject.SetActive(false);
				}
				else{
					krajEkran.SetActive(true);
					gameObject.SetActive(false);
				}
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty){
				AnimacijaDugmeta(rez, 0);
			}
			
			
		} 
		
		else if (Input.GetMouseButtonUp (0)) {
			if(rez != string.Empty){
				string rez2 = RaycastFunct(Input.mousePosition);
				
				// Acts only if the release hits the same object as the press, so dragging off a
				// button cancels it.
				if(rez == rez2){
					
					if(rez2 == "YesDugme"){
						KlikZvuk.Play();

						if(GameObject.Find("Komunikacija") != null){
							GameObject.Find ("Komunikacija").SendMessage ("PustiVideoReklame", "minigames");
						}
					}
					else if(rez2 == "NoDugme"){
						KlikZvuk.Play();
						if(Constants.brojacPartijaMiniGames % 2 == 0){
							drugiEkranZaVideo.SetActive(true);
							gameObject.SetActive(false);
						}
						else{
							krajEkran.SetActive(true);
							gameObject.SetActive(false);
						}
					}
					
				}
			}
			
			// Runs on every release, including cancelled ones, so the pressed look never sticks.
			AnimacijaDugmeta(rez, 1);
		}
	}
	
	/// <summary>
	/// With on == 0, stores arg in pom and sets the Animator bool; any other value clears the bool
	/// on the object named in pom and ignores arg.
	/// </summary>
	private
	void AnimacijaDugmeta(string arg, int on){
		if(on == 0){
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	/// <summary>
	/// Casts from hudKamera up to 30 units and returns the hit transform's name, or string.Empty
	/// when nothing is hit.
	/// </summary>
	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		
		Ray ray = hudKamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		
		
		if(Physics.Raycast(ray, out hit, 30f)){
			return hit.transform.name;
		}
		
		return string.Empty;
	}


}

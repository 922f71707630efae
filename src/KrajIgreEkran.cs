/*
 * Runs the end-of-round screen for the monkey game. When the screen is enabled, it sets
 * kontrolaMajmuni's static end-of-game flag and saves a new best score under "ScoreMajmuni". It
 * adds the round's coins to the saved "brojKoina" total, fills the three text meshes and sends the
 * best score to the "Komunikacija" object. Update casts rays through HudCamera on press and
 * release. A click is a press and a release on the same named object, and it is sent by name to
 * KlikNaObjekat. If Constants.imaNativeAd is set, Start switches to the native-ad dialog and moves
 * the layout.
 */
using UnityEngine;
using System.Collections;

public class KrajIgreEkran : MonoBehaviour {
	public Camera HudCamera;
	/// <summary>
	/// Holds the name of the object under the pointer at mouse-down, so mouse-up can check that it
	/// is still over the same object.
	/// </summary>
	string rez2dKamera;

	public int KojaIgrica;
	public string reklameParametar;

	/// <summary>
	/// OnEnable sets this and OdblokirajKlik clears it 0.3 s later; only the restart button checks
	/// it, so a touch carried over from gameplay cannot restart straight away.
	/// </summary>
	bool blokirajKLik;

	public TextMesh lastScoreTXT;
	public TextMesh highScoreTXT;
	public TextMesh CoinsScoreTXT;

	public kontrolaZvukaMajmuni pustiZvuk;



	public GameObject loader;
	public GameObject leaderBoardDugme;
	public GameObject leaderBoardOkvir;
	public GameObject restartDugme;
	public GameObject restartOkvir;
	public GameObject dialogRegular;
	public GameObject dialogNative;
	public Transform tekstovi;
	public Transform isprekidanaObjekat;
	public Transform wonObjekat;
	public Transform closeDugme;

	public GameObject leaderBoardOkvirNative;
	public GameObject restartOkvirNative;

	/// <summary>
	/// Does nothing unless Constants.imaNativeAd is true. Otherwise it swaps the dialogs and sets
	/// fixed local Y values on the texts, markers, close button and both buttons (-4.068), keeping
	/// X and Z unchanged.
	/// </summary>
	void ProveriNative(){
		if (!Constants.imaNativeAd) {
			return;
		}

		dialogRegular.SetActive(false);
		dialogNative.SetActive(true);

		tekstovi.localPosition = new Vector3 (tekstovi.localPosition.x, 1.06f, tekstovi.localPosition.z);
		wonObjekat.localPosition = new Vector3 (wonObjekat.localPosition.x, 1.36f, wonObjekat.localPosition.z);
		closeDugme.localPosition = new Vector3 (closeDugme.localPosition.x, 3.16f, closeDugme.localPosition.z);
		isprekidanaObjekat.localPosition = new Vector3 (isprekidanaObjekat.localPosition.x, 0.2f, isprekidanaObjekat.localPosition.z);

		leaderBoardDugme.transform.localPosition = new Vector3 (leaderBoardDugme.transform.localPosition.x, -4.068f, leaderBoardDugme.transform.localPosition.z);
		restartDugme.transform.localPosition = new Vector3 (restartDugme.transform.localPosition.x, -4.068f, restartDugme.transform.localPosition.z);
	}

	void ProveriStore(){
	}

	// Use this for initialization
	void Start () {
		ProveriNative ();
		ProveriStore ();
		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","minigame_catchthecake_end");
		}
	}

	/// <summary>
	/// Started from OnEnable; WaitForSeconds uses scaled time, so a changed Time.timeScale
	/// stretches this delay.
	/// </summary>
	IEnumerator OdblokirajKlik(){
		yield return new WaitForSeconds (0.3f);
		blokirajKLik = false;
	}

	/// <summary>
	/// After half a second, sets the first AudioSource in pustiZvuk.Zvuci back to normal pitch and
	/// full volume, or does nothing if pustiZvuk is unassigned.
	/// </summary>
	IEnumerator UpaliPozadinsku(){
		yield return new WaitForSeconds(0.5f);
		if (pustiZvuk != null) {
			pustiZvuk.Zvuci [0].GetComponent<AudioSource> ().pitch = 1;
		}
		if (pustiZvuk != null) {
			pustiZvuk.Zvuci [0].GetComponent<AudioSource> ().volume = 1;
		}
	}
	
	void OnEnable(){
		Constants.odigraoMiniIgricu = true;
		Constants.brojacPartijaMiniGames++;
		// While krajIgre is true, kretanjeMajmunaDole stops normal monkey movement and Escape can
		// open the loader; OnDisable clears it again.
		kontrolaMajmuni.krajIgre = true;
		blokirajKLik = true;
		StartCoroutine (OdblokirajKlik());
		//proveri high score
		int score = PlayerPrefs.GetInt("ScoreMajmuni",0);
		int trenutni = kontrolaMajmuni.scoreBroj;
		if (trenutni > score) {
			score = trenutni;
			PlayerPrefs.SetInt("ScoreMajmuni",score);
		}
		
		//upisi scor i koinse na ekran
		lastScoreTXT.text = trenutni.ToString() + " PT";	
		highScoreTXT.text = score.ToString() + " PT";		
		CoinsScoreTXT.text = kontrolaMajmuni.coinsBroj.ToString();
		
		//uvecaj novcice
		int br = PlayerPrefs.GetInt("brojKoina");
		
		int brojcic = br + kontrolaMajmuni.coinsBroj;
		
		PlayerPrefs.SetInt("brojKoina",brojcic);
		
		//submitaj scor
		int uSubmit = score;
		if (GameObject.Find("Komunikacija") != null) {
			GameObject.Find("Komunikacija").SendMessage("ScoreZaCatchTheCake", uSubmit);
		}
	}

	void OnDisable(){
		kontrolaMajmuni.krajIgre = false;
	}
	
	// Update is called once per frame
	void Update () {	
		//ispitivanje inputa
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera = RaycastFunct(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		} else if(Input.GetMouseButtonUp(0)){
			
			string rez1 = RaycastFunct(Input.mousePosition);
			
			// Dragging off the pressed object cancels the click; if nothing was hit on either
			// event, both are empty and KlikNaObjekat matches no name.
			if(rez2dKamera == rez1){
				KlikNaObjekat(rez1);
			}
			
			// Release always clears the pressed state of the object stored at press time, whether
			// or not it was a click.
			AnimacijaDugmeta(rez2dKamera, 1);
		} 
		// Escape opens the loader only while the round is over and Constants.Chartboost is false.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (!Constants.Chartboost) {
				if (kontrolaMajmuni.krajIgre){
					loader.SetActive (true);

				}
			}
		}
	}
	
	/// <summary>
	/// Dispatches on the hit object's name; unknown names do nothing.
	/// </summary>
	void KlikNaObjekat(string imeObjekta){
		if(imeObjekta == "RestartDugme"){
			if(!blokirajKLik){
				// Restart starts the interstitial coroutine by name, plays sound 1, sets the
				// static restart flag and reloads the current scene.
				StartCoroutine("PustiReklame");
				if(pustiZvuk != null){
					pustiZvuk.PustiZvuk(1);
				}
				kontrolaMajmuni.restart = true;
				Application.LoadLevel(Application.loadedLevel);
			}
		}
		else if(imeObjekta == "QuitDugme"){
			StartCoroutine("PustiReklame");
			if(pustiZvuk != null){
				pustiZvuk.PustiZvuk(1);
			}
			loader.SetActive(true);
		} else if(imeObjekta == "LeaderboardDugme"){
			if(pustiZvuk != null){
				pustiZvuk.PustiZvuk(1);
			}
			Debug.Log("klik na LeaderboardDugme");
		} else if(imeObjekta == "DoubleCoinsDugme"){
			if(pustiZvuk != null){
				pustiZvuk.PustiZvuk(1);
			}
		} else if(imeObjekta == "NativeInstallDugme"){
			Debug.Log("NativeInstallDugme clicked");
			if(pustiZvuk != null){
				pustiZvuk.PustiZvuk(1);
			}
		} else if(imeObjekta == "AdSenceDugme"){
			Debug.Log("AdSenceDugme clicked");
			if(pustiZvuk != null){
				pustiZvuk.PustiZvuk(1);
			}
			Application.OpenURL (Constants.adAdChoiceUrl);
		}
	}
	

	/// <summary>
	/// If a video was just played from the mini games, clears that flag and returns without
	/// counting; otherwise increments the shared round counter.
	/// </summary>
	void Reklame(){
		if (Constants.pustenVideoIzMiniIgrica) {
			Constants.pustenVideoIzMiniIgrica = false;
			return;
		}
		Constants.brojacPartijaMiniGames++;
		if (Constants.brojacPartijaMiniGames % 2 == 0) {
		}
	}

	/// <summary>
	/// Asks "Komunikacija" for an interstitial, tagged with "mini_game_" plus the current scene
	/// name, then waits 0.1 s.
	/// </summary>
	IEnumerator PustiReklame(){
		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu", "mini_game_" + Application.loadedLevelName);
		}
		yield return new WaitForSeconds(0.1f);
	}
	/// <summary>
	/// Stores the name pressed on mouse-down, so the release call clears that same object even
	/// though it is passed the stored name again.
	/// </summary>
	string pom = string.Empty;
	/// <summary>
	/// on == 0 sets the Animator bool "dugmePritisnuto" true; any other value sets it false.
	/// Nothing happens if no object with that name exists or it has no Animator.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){		
		if(on == 0){
			pom = arg;
			if(GameObject.Find(pom) != null) {
				if(GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			}
		}
		else{
			if(GameObject.Find(pom) != null) {
				if(GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
			}
		}
	}

	/// <summary>
	/// Casts a 3D physics ray from HudCamera up to 30 units and returns the name of the first
	/// collider hit, or an empty string.
	/// </summary>
	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		} 		
		return string.Empty;
	}
}

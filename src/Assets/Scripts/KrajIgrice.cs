using UnityEngine;
using System.IO;
using UnityEngine.UI;

/// <summary>
/// End-of-game screen for the mini games. It shows either a native ad or one cross-promo game, and
/// handles button taps by the name of the object under the pointer.
/// </summary>
public class KrajIgrice : MonoBehaviour {

	public Camera smashCamera;
	public AudioSource KlikZvuk;
	public AudioSource pozadinskiZvuk;
	string rez;
	public int KojaIgrica;

	public GameObject loader;
	public Text brojKoina;
	public Text score;
	public Text highScore;

	[Header ("NativeAd")]
	public RectTransform panelTransform;
	public GameObject nativeAdCeo;
	public Text callToActionTXT;
	public Text titleTXT;
	public Text descriptionTXT;
	public Image ikonica;



	[Header("CrossPromo")]
	public GameObject crossPromoCeo;
	public GameObject[] games;




	string pom = string.Empty;



	public TapTheColorKontroler tapController;
	
	void SetNativeAd(){
		titleTXT.text = Constants.adtitleMiniGames;
		callToActionTXT.text = Constants.adCalltoActionMiniGames;
		descriptionTXT.text = Constants.adDescriptionMiniGames;
		byte[] bytes;
		string ikonicaPutanja = Constants.putanjaDoLogoaMiniGames;
		// If the icon file is missing, the ad still shows with whatever sprite the image already
		// had. LoadImage resizes the texture to the image, so 128x128 is only the starting size.
		if (File.Exists(ikonicaPutanja)){  
			bytes = System.IO.File.ReadAllBytes(ikonicaPutanja);
			Texture2D tex = new Texture2D(128, 128);
			tex.LoadImage(bytes);
			ikonica.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
		}

		nativeAdCeo.SetActive (true);
	}

	/// <summary>
	/// All three ad texts must be non-empty for the native ad to show. The icon is optional.
	/// </summary>
	bool ProveriDaLiImaNativeAd(){
		if (Constants.imaNativeAdMiniGames && !string.IsNullOrEmpty(Constants.adtitleMiniGames) && !string.IsNullOrEmpty(Constants.adCalltoActionMiniGames) && !string.IsNullOrEmpty(Constants.adDescriptionMiniGames)) {
			return true;
		}
		return false;
	}


	/// <summary>
	/// Fixed priority: the native ad first, unless ads are blocked. Otherwise the first app not
	/// installed, checked in the order Emma, Masha, Oscar, LadyDog. games[0..3] must follow that
	/// order, so the array needs at least four entries.
	/// </summary>
	void OnEnable(){
		for (int i = 0; i < games.Length; i++) {
			games [i].SetActive (false);
		}
		crossPromoCeo.SetActive (false);
		nativeAdCeo.SetActive (false);

		if (ProveriDaLiImaNativeAd() && !PlayerPrefs.HasKey("BlokirajReklame")) {
			SetNativeAd ();
		} else if (!CheckExternalApps._instance.ifAppInstalled (CheckExternalApps.appList.Emma)) {
			games [0].SetActive (true);
			crossPromoCeo.SetActive (true);
		} else if (!CheckExternalApps._instance.ifAppInstalled (CheckExternalApps.appList.Masha)) {
			games [1].SetActive (true);
			crossPromoCeo.SetActive (true);
		} else if (!CheckExternalApps._instance.ifAppInstalled (CheckExternalApps.appList.Oscar)) {
			games [2].SetActive (true);
			crossPromoCeo.SetActive (true);
		} else if (!CheckExternalApps._instance.ifAppInstalled (CheckExternalApps.appList.LadyDog)) {
			games [3].SetActive (true);
			crossPromoCeo.SetActive (true);
		} else {
			crossPromoCeo.SetActive (false);
			// With nothing to show, the panel is stretched into the freed space. These offsets
			// match SkloniNativeAdStackJump, so keep the two in step.
			panelTransform.offsetMax = new Vector2 (panelTransform.offsetMax.x, -591.7f);
			panelTransform.offsetMin = new Vector2 (panelTransform.offsetMin.x, 653.8f);
		}

	}

	void OnDisable(){
	}

	// Use this for initialization
	void Start () {
		if (pozadinskiZvuk != null) {
			pozadinskiZvuk.Stop ();
		}
		Constants.odigraoMiniIgricu = true;
		// Counted once per end screen, because Start runs once per scene load.
		Constants.brojacPartijaMiniGames++;
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "colorswitch_endgame");
		}



		if (Constants.pustenVideoMiniIgre) {
			Constants.pustenVideoMiniIgre = false;
		}
	}

	void PustiReklame(){
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("PrikaziInterstitalReklamu", "colorswitch_kliknuonareklamu");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Constants.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
			else {
				loader.SetActive (true);
			}
		}

		if (Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct (Input.mousePosition);
			// RaycastFunct returns string.Empty on a miss, so an empty rez means the press hit
			// nothing.
			if (rez != string.Empty) {
				AnimacijaDugmeta (rez, 0);
			} 
		} else if (Input.GetMouseButtonUp(0))
		{
			if (rez != string.Empty) {
				string temporary = RaycastFunct (Input.mousePosition);
				// An action fires only if the release lands on the same object as the press.
				// Dragging off a button cancels it.
				if (rez == temporary) {
					if (temporary == "LeaderboardDugme") {
						KlikZvuk.Play ();
						if (GameObject .Find("Komunikacija")!=null) {
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().OtvoriLeaderBoard (KojaIgrica);
						}
					} else if (temporary == "RestartDugme") {
						 PustiReklame ();
						KlikZvuk.Play ();
						//restartuj igricu
						Application.LoadLevel (Application.loadedLevel);
					} else if (temporary == "QuitDugme") {
						
						PustiReklame ();
						KlikZvuk.Play ();
						Application.LoadLevel (Application.loadedLevel);
					} else if (temporary == "ReturnToMenuButton") {
						
						PustiReklame ();
						KlikZvuk.Play ();
						loader.SetActive (true);
					} else if (temporary == "emmaDugme") {
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.firstgame");
					} else if (temporary == "oscarDugme") {
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.secondgame");
					} else if (temporary == "mashaDugme") {
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.thirdgame");
					} else if (temporary == "ladyDogDugme") {
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.fourthgame");
					} else if (temporary == "DoubleCoinsDugme") {
						KlikZvuk.Play ();
						if (GameObject .Find("Komunikacija")!=null) {
							GameObject.Find ("Komunikacija").SendMessage ("InAppKupovina", "DoubleCoins");
						}
					} else if (temporary == "NativeInstallDugme") {
						OtvoriNativeAd ();
					} else if (temporary == "AdSenceDugme") {
						Debug.Log ("AdSenceDugme clicked");
						KlikZvuk.Play ();
						Application.OpenURL (Constants.adAdChoiceUrl);
					}
				}
			}
			// This runs on every release. pom keeps the last pressed name, so the pressed
			// animation is always cleared, even after a miss.
			AnimacijaDugmeta (rez,1);
		}
	}
		

	public void SkloniNativeAdStackJump(){
		Debug.Log ("SkloniNativeAdStarJump");
		nativeAdCeo.SetActive (false);
		// Same offsets as the no-promo branch in OnEnable.
		panelTransform.offsetMax = new Vector2 (panelTransform.offsetMax.x, -591.7f);
		panelTransform.offsetMin = new Vector2 (panelTransform.offsetMin.x, 653.8f);
	}

	public void OtvoriNativeAd(){
		Debug.Log ("NativeInstallDugme clicked");
		KlikZvuk.Play ();
		if (GameObject.Find ("Komunikacija") != null){
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().OtvoriNativeAd ();
		}
	}

	void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				}
			}
		}
		else {
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				}
			}
		}
	}



	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		// The hit transform's name is what identifies a button. Renaming a button object in the
		// scene silently unhooks its branch in Update.
		Ray ray = smashCamera.ScreenPointToRay (tach + (Vector3.forward * 4.71f));
		if (Physics.Raycast (ray,out hit,30f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}

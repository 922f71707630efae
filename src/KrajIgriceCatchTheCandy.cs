/*
 * Runs the end screen for the catch game with Unity UI texts. OnEnable shows one promotion. A
 * native ad comes first, if its data is complete and ads are not blocked. Otherwise it shows the
 * first cross-promo entry whose app CheckExternalApps reports as not installed, or if there is
 * none, it hides the promo and sets fixed panel offsets. It then credits the round's coins,
 * doubled after a watched video, updates the saved high score and sends it to "Komunikacija".
 * Update handles Escape and name-based button clicks, using the same press/release raycast pattern
 * as the monkey end screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
public class KrajIgriceCatchTheCandy : MonoBehaviour {
	public Camera hudCamera;
	public AudioSource KlikZvuk;
	public AudioSource pozadinskiZvuk;
	string rez;

	public int KojaIgrica;
	public GameObject loader;
	public Text brojCoina;
	public Text score;
	public Text highScore;

	[Header("NativeAd")]
	public RectTransform panelTransform;
	public GameObject nativeAdCeo;
	public Text callToActionTXT;
	public Text titleTXT;
	public Text descriptionTXT;
	public Image ikonica;

	[Header("CrossPromo")]
	public GameObject crossPromoCeo;
	/// <summary>
	/// Indexes 0 to 3 are checked in OnEnable in the order Emma, Masha, Oscar, LadyDog, so the
	/// array needs at least four entries in that order.
	/// </summary>
	public GameObject [] games;

	/// <summary>
	/// Name of the object pressed on mouse-down; AnimacijaDugmeta uses it to clear the pressed
	/// animation on release.
	/// </summary>
	string pom = string.Empty;
	/// <summary>
	/// Copies the native-ad texts from Constants. The icon is loaded only if the file path exists;
	/// LoadImage resizes the texture to the image, so 128x128 is just a starting size. The sprite
	/// covers the whole texture with a centered pivot, and the panel is shown even without an icon.
	/// </summary>
	void SetNativeAd(){
		titleTXT.text = Constants.adtitleMiniGames;
		callToActionTXT.text = Constants.adCalltoActionMiniGames;
		descriptionTXT.text = Constants.adDescriptionMiniGames;
		byte [] imageBytes;
		string pathBanner = Constants.putanjaDoLogoaMiniGames;
		if(File.Exists(pathBanner)){
			imageBytes = File.ReadAllBytes(pathBanner);
			Texture2D tex = new Texture2D(128, 128);
			tex.LoadImage(imageBytes);

			ikonica.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
		}
		nativeAdCeo.SetActive (true);
	}

	/// <summary>
	/// Needs the flag plus non-null, non-empty title, call-to-action and description; the icon file
	/// is not required.
	/// </summary>
	bool ProveriDaLiImaNativeAd(){
		if(Constants.imaNativeAdMiniGames  &&
			!String.IsNullOrEmpty (Constants.adtitleMiniGames) && !String.IsNullOrEmpty (Constants.adCalltoActionMiniGames) &&
			!String.IsNullOrEmpty (Constants.adDescriptionMiniGames)){
			return true;
		}
		return false;
	}

	void OnEnable(){

		// Hides every cross-promo entry first, so that at most one ends up visible.
		for (int i = 0; i < games.Length; i++) {
			games [i].SetActive (false);
		}
		crossPromoCeo.SetActive (false);
		nativeAdCeo.SetActive (false);
		// The native ad wins only when the "BlokirajReklame" key is absent; otherwise the first
		// not-installed app in the listed order is promoted.
		if (ProveriDaLiImaNativeAd() && !PlayerPrefs.HasKey ("BlokirajReklame")) {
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
			// With no promotion, the panel gets the same fixed offsets as SkloniNativeAdStackJump.
			panelTransform.offsetMax = new Vector2 (panelTransform.offsetMax.x, -591.7f);
			panelTransform.offsetMin = new Vector2 (panelTransform.offsetMin.x, 653.8f);
		}

		if(pozadinskiZvuk != null){
			pozadinskiZvuk.Stop();
		}
		// Doubling applies once: 15 saved round coins show "+ 30" and add 30 to "brojKoina". The
		// flag is then cleared so the next showing is not doubled.
		if(Constants.odgledaoVideoCatch){
			brojCoina.text = "+ " + (PlayerPrefs.GetInt("CurrentCoinsCatchCandy") * 2).ToString();
			PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + PlayerPrefs.GetInt("CurrentCoinsCatchCandy") * 2);
			Constants.odgledaoVideoCatch = false;
		}else{
			brojCoina.text =  "+ " + PlayerPrefs.GetInt("CurrentCoinsCatchCandy").ToString();
			PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + PlayerPrefs.GetInt("CurrentCoinsCatchCandy"));	
		}

		// "HighScoreCatch" defaults to 0, so any positive first score becomes the high score.
		score.text = PlayerPrefs.GetInt("CurrentScoreCatch").ToString();
		if(PlayerPrefs.GetInt("HighScoreCatch",0) < PlayerPrefs.GetInt("CurrentScoreCatch")){
			PlayerPrefs.SetInt("HighScoreCatch",PlayerPrefs.GetInt("CurrentScoreCatch"));			
		}		
		highScore.text = PlayerPrefs.GetInt("HighScoreCatch").ToString();

		if(GameObject.Find("Komunikacija") != null){
			// Reports the best score with the same "ScoreZaCatchTheCake" message that the monkey
			// end screen uses.
			GameObject.Find("Komunikacija").SendMessage("ScoreZaCatchTheCake",PlayerPrefs.GetInt("HighScoreCatch"));
		}

		Constants.odigraoMiniIgricu = true;
		Constants.brojacPartijaMiniGames ++;
	}
	
	// Use this for initialization
	void Start () {
		if (pozadinskiZvuk != null) {
			pozadinskiZvuk.Stop ();
		}
		Constants.odigraoMiniIgricu = true;

		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "minigame_catchthecake_endgame");
		}

		// Nothing follows this check, so its only effect is clearing the video flag.
		if (Constants.pustenVideoMiniIgre) {
			Constants.pustenVideoMiniIgre = false;
			return;
		}
	}
	
	void PustiReklame(){
		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu","catchthecake");
		}
	}

	// Update is called once per frame
	void Update () {	

		// Uses key-up. Without Chartboost it opens the loader; with Chartboost it asks
		// "Komunikacija" to close the Chartboost screen instead.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (!Constants.Chartboost) {
				loader.SetActive (true);

			} else {
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
		}

		if(Input.GetMouseButtonDown(0)){
			rez = RaycastFunct(Input.mousePosition);
			// An empty result means nothing was hit; the press animation is skipped and the
			// following release will not count as a click.
			if(rez != string.Empty){
				AnimacijaDugmeta(rez, 0);
			}


		} else if(Input.GetMouseButtonUp(0)){
	
			if(rez != string.Empty){
				
				
				string rez1 = RaycastFunct(Input.mousePosition);
				
				
				
				// Counts as a click only if the release is over the same object that was pressed.
				if(rez == rez1){
	
					if(rez1 == "LeaderboardDugme"){
						KlikZvuk.Play();
						if(GameObject.Find("Komunikacija") != null){
							// Passes KojaIgrica so "Komunikacija" opens the leaderboard for this
							// game.
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
						}
					} else if(rez1 == "RestartDugme"){
						// Restart and Quit behave the same way: request an interstitial, play the
						// click sound and reload the current scene.
						PustiReklame();
						KlikZvuk.Play();
						Application.LoadLevel(Application.loadedLevel);
					}
					else if(rez1 == "QuitDugme"){
						PustiReklame();
						KlikZvuk.Play();
						Application.LoadLevel(Application.loadedLevel);
					} else if(rez1 == "ReturnToMenuButton"){
						PustiReklame();
						KlikZvuk.Play();
						loader.SetActive(true);
					} else if(rez1 == "DoubleCoinsDugme"){
						KlikZvuk.Play();
						if(GameObject.Find("Komunikacija") != null){
							GameObject.Find("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins");
						}
					} else if(rez1 == "emmaDugme"){
						// Each cross-promo button opens a fixed store page; no click sound is
						// played for these.
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.appone");
					} else if(rez1 == "oscarDugme"){
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.apptwo");
					} else if(rez1 == "mashaDugme"){
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.appthree");
					} else if(rez1 == "ladyDogDugme"){
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.appfour");
					} else if(rez1 == "nativeAdDugme"){
						// Hides the native ad and restores the panel before asking "Komunikacija"
						// to open the ad.
						SkloniNativeAdStackJump();
						if(GameObject.Find("Komunikacija") != null){
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAdMiniGames();
						}
					} else if (rez1 == "adchoiceDugme") {
						Application.OpenURL (Constants.adAdChoiceUrlMiniGames);
					}
				}
			}
			// Runs on every release, including when nothing was pressed, to clear the pressed
			// state of the stored object.
			AnimacijaDugmeta(rez, 1);
		}
	}

	/// <summary>
	/// Public so other code can hide the native ad; it applies the same panel offsets as the
	/// no-promotion case in OnEnable.
	/// </summary>
	public void SkloniNativeAdStackJump(){
		Debug.Log ("SkloniNativeAdStarJump");
		nativeAdCeo.SetActive (false);
		panelTransform.offsetMax = new Vector2 (panelTransform.offsetMax.x, -591.7f);
		panelTransform.offsetMin = new Vector2 (panelTransform.offsetMin.x,  653.8f);
	}
	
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
	/// Casts a 3D physics ray from hudCamera up to 30 units and returns the first hit's name, or an
	/// empty string.
	/// </summary>
	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray = hudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		} 
		
		return string.Empty;
	}
}

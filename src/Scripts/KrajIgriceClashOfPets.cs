/*
 * Builds the end screen of the mini-game. On enable it shows one offer: the native ad if one is
 * available and ads are not blocked, otherwise the first cross-promoted app that is not installed,
 * otherwise a widened background. It then shows coins (doubled after a watched video), score and
 * high score, banks coins and bumps the game counters. Update handles Escape and press/release
 * hits on its buttons through hudCamera.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using ArabicSupport;

public class KrajIgriceClashOfPets : MonoBehaviour {
	
	public Camera hudCamera;

	public AudioSource KlikZvuk;
	public AudioSource pozadinskiZvuk;
	private string rez;

	/// <summary>
	/// Passed to OtvoriLeaderBoard to pick the leaderboard.
	/// </summary>
	public int KojaIgrica;

	public GameObject loader;

	public Text brojCoina;
	public Text score;
	public Text highScore;

	#region NATIVE ADD

	[Header ("NativeAd")]
	public RectTransform panelTransform;
	public GameObject nativeAdCeo;
	public Text callToActionTXT;
	public Text titleTXT;
	public Text descriptionTXT;
	public Image ikonica;

	#endregion
	
	#region IgreCrossPromotion

	[Header("CrossPromo")]
	public GameObject crossPromoCeo;
	public GameObject[] games;
	#endregion

	private string pom = string.Empty;

	/// <summary>
	/// Fills the ad texts from Constants and loads the logo file when it exists. LoadImage replaces
	/// the 128x128 placeholder size, and the sprite covers the whole texture with a centre pivot.
	/// The panel is shown even without a logo.
	/// </summary>
	void SetNativeAd () {
	
		titleTXT.text = Constants.adtitleMiniGames;
		
		callToActionTXT.text = Constants.adCalltoActionMiniGames;
		
		descriptionTXT.text = Constants.adDescriptionMiniGames;

		byte[] dataForTexture;
		string putanjaZaLogo = Constants.putanjaDoLogoaMiniGames;
		
		
		if (System.IO.File.Exists(putanjaZaLogo)) {
			dataForTexture = System.IO.File.ReadAllBytes(putanjaZaLogo);
			Texture2D texture = new Texture2D(128, 128);
			
			texture.LoadImage(dataForTexture);
			
			ikonica.sprite = Sprite.Create(texture,new Rect(0f,0f, texture.width, texture.height),new Vector2(0.5f,0.5f));
		}
		
		
		nativeAdCeo.SetActive (true);
	}

	/// <summary>
	/// True only when the flag is set and title, call-to-action and description are all non-empty.
	/// </summary>
	bool ProveriDaLiImaNativeAd(){
		
		if (Constants.imaNativeAdMiniGames && !string.IsNullOrEmpty (Constants.adtitleMiniGames) && !string.IsNullOrEmpty (Constants.adCalltoActionMiniGames) && !string.IsNullOrEmpty(Constants.adDescriptionMiniGames)) {
			
			return true;
		}
		
		return false;
	}

	void OnEnable (){
		// deaktiviramo sve igrice
		for (int i = 0; i < games.Length; i++) {
			// Everything is hidden first, so only the branch chosen below ends up visible.
			games[i].SetActive(false);
		}

		// deaktiviramo crosspromo
		crossPromoCeo.SetActive (false);

		// deaktiviramo nativead
		nativeAdCeo.SetActive (false);

		// proveravamo da li ima native adda
		if (ProveriDaLiImaNativeAd () && !PlayerPrefs.HasKey ("BlokirajReklame")) {
			// setujemo native ad
			SetNativeAd();
		}
		// proveravamo koje crosspromo igrce nisu instalirane
		else if (!CheckExternalApps._instance.ifAppInstalled (CheckExternalApps.appList.Emma)) {
			// Apps are tried in a fixed order, and the first one missing gets its games slot (0 to
			// 3) shown.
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
		}
		// ako nema igrecec za prezentovati 
		else {
			// With no ad and all apps installed, the promo is hidden and the panel offsets are
			// stretched.
			crossPromoCeo.SetActive (false);
		
			// siriti background
			panelTransform.offsetMax = new Vector2 (panelTransform.offsetMax.x, -591.7f);
			panelTransform.offsetMin = new Vector2 (panelTransform.offsetMin.x, 653.8f);
		}


		if (pozadinskiZvuk != null) {
			pozadinskiZvuk.Stop ();
		}

		// ispisujem broj novcica
		if (Constants.odgledaoVideoClash) {
			// After a video, shows twice CurrentCoinsClash but banks it only once more, since
			// Poginuo already banked it; 5 coins show +10 and bank 10 in total.
			brojCoina.text = "+ " + (PlayerPrefs.GetInt ("CurrentCoinsClash") * 2).ToString();
			PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + PlayerPrefs.GetInt ("CurrentCoinsClash"));
			// Cleared so the next ending is not doubled.
			Constants.odgledaoVideoClash = false;
		} else {
			brojCoina.text = "+ " + PlayerPrefs.GetInt ("CurrentCoinsClash").ToString();
		}
		
		// skor i highscore
		int trenutniScore = 0;
		// Score saved by the game on each coin, 3 per coin.
		trenutniScore = PlayerPrefs.GetInt ("CurrentScoreWatchOut");
		score.text = trenutniScore.ToString ();
		
		// The high score only ever rises.
		if (PlayerPrefs.GetInt ("HighScoreClash", 0) < trenutniScore) {
			PlayerPrefs.SetInt ("HighScoreClash", trenutniScore);
		}
		
		highScore.text = PlayerPrefs.GetInt ("HighScoreClash").ToString ();
		
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find("Komunikacija").SendMessage("ScoreZaTheBigGuyJumps", trenutniScore);
		}

		int p = PlayerPrefs.GetInt ("brojKoina");
		// Adds SelectLevelManualy.brojOsvojenihNovcica to the bank on every enable.
		int suma = p + SelectLevelManualy.brojOsvojenihNovcica;
		PlayerPrefs.SetInt ("brojKoina", suma);
		
		Constants.odigraoMiniIgricu = true;
		// Incremented on each enable; DoubleCoinsScriptClash branches on its parity.
		Constants.brojacPartijaMiniGames++;
	}
	
	/// <summary>
	/// Stops the music and logs the end-game event; the video flag is cleared if set.
	/// </summary>
	void Start () {
		if (pozadinskiZvuk != null) {
			pozadinskiZvuk.Stop ();
		}

         Constants.odigraoMiniIgricu = true;

		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "minigame_bigguyjumps_endgame");
		}

		if (Constants.pustenVideoMiniIgre) {
			Constants.pustenVideoMiniIgre = false;
		}
	}
	
	/// <summary>
	/// Requests an interstitial tagged "bigguyjumps" if Komunikacija exists.
	/// </summary>
	void PustiReklame(){
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu", "bigguyjumps");
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Escape shows the loader unless the Constants flag is set; in that case it sends the
		// dismiss message instead.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			
			if (!Constants.Chartboost) {
				loader.SetActive (true);
			} else {
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct(Input.mousePosition);
			
			if(rez != string.Empty){
				AnimacijaDugmeta(rez, 0);
			}
			
			
		} else if (Input.GetMouseButtonUp (0)) {
			// A button acts only when press and release hit the same object.
			if(rez != string.Empty){
				string rez2 = RaycastFunct(Input.mousePosition);
				if(rez == rez2){
					if(rez2 == "LeaderboardDugme"){
						KlikZvuk.Play();
						
						if(GameObject.Find("Komunikacija") != null){
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
						}
					}
					else if(rez2 == "RestartDugme"){
						PustiReklame();
						KlikZvuk.Play();
						// Restart and Quit both reload the current scene after requesting an ad.
						Application.LoadLevel(Application.loadedLevel);
					}
					else if(rez2 == "QuitDugme"){
						PustiReklame();
						KlikZvuk.Play();
						Application.LoadLevel(Application.loadedLevel);
					}
					else if(rez2 == "ReturnToMenuButton"){
						PustiReklame();
						KlikZvuk.Play();
						loader.SetActive(true);

					}  else if(rez2 == "DoubleCoinsDugme"){
						KlikZvuk.Play();
						
						if(GameObject.Find("Komunikacija") != null){
							GameObject.Find ("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins");
						}
					}
					else if(rez2 == "emmaDugme"){
						// Each promo button opens its app's store page.
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.petgame1");
					}
					else if(rez2 == "oscarDugme"){
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.petgame2");
					}
					else if(rez2 == "mashaDugme"){
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.petgame3");
					}
					else if(rez2 == "ladyDogDugme"){
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.petgame4");
					}

					// ukoliko je pritisnut native ad
					 else if( rez2 == "nativeAdDugme"){

						// The ad panel is hidden before the ad is opened.
						SkloniNativeAdStackJump();

						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().OtvoriNativeAdMiniGames();
						}
								
							}
						else if (rez2 == "adchoiceDugme") {
							// Opens the ad-choices link from Constants.
							Application.OpenURL (Constants.adAdChoiceUrlMiniGames);
						}

				}
			}
			
			// Runs on every release to clear the pressed look.
			AnimacijaDugmeta(rez, 1);
		}
	}

	/// <summary>
	/// Hides the native ad and applies the same widened offsets as OnEnable's fallback.
	/// </summary>
	public void SkloniNativeAdStackJump()
	{
		Debug.Log ("SkloniNativeAdStarJump");
		nativeAdCeo.SetActive (false);
		
		// siriti background
		panelTransform.offsetMax = new Vector2 (panelTransform.offsetMax.x, -591.7f);
		panelTransform.offsetMin = new Vector2 (panelTransform.offsetMin.x, 653.8f);
	}
	
	/// <summary>
	/// With on == 0, stores arg and presses it; otherwise releases the button named in pom.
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
	/// Returns the hit transform's name within 30 units, or string.Empty.
	/// </summary>
	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		
		Ray ray = hudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		
		
		if(Physics.Raycast(ray, out hit, 30f)){
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}

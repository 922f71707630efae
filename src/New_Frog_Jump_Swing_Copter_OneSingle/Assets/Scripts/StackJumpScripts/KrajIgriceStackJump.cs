/*
 * Shows the end-of-round screen for the stack-jump mini game and handles its buttons. When it is
 * enabled, it picks one promo to show: the native ad if one is available and ads are not blocked,
 * otherwise the first of four listed apps that is not installed, otherwise neither. It then shows
 * the round's score, raises the stored high score if needed, and adds the round's coins to the
 * saved total. Update turns a press and release on the same 3D-collider object into one button
 * action. It reuses KontrolaBlokova._instanca for the coin counter and the "Komunikacija" object
 * for ads, store actions and logging.
 */
using UnityEngine;
using System.IO;


using UnityEngine.UI;

public class KrajIgriceStackJump : MonoBehaviour {


	public Camera smashCamera;
	public AudioSource KlikZvuk;
	public AudioSource pozadinskiZvuk;


	/// <summary>
	/// Name of the object hit on mouse press; the action fires only if the release hits the same
	/// name.
	/// </summary>
	private string rez;
	public int KojaIgrica;


	public GameObject loader;


	public Text brojKoina;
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
	public GameObject[] games;

	/// <summary>
	/// Name of the button pressed last, so the release resets the same animator even if the pointer
	/// has moved off it.
	/// </summary>
	string pom = string.Empty;

	/// <summary>
	/// Fills the native-ad panel from the Constants text fields and loads the logo from disk if the
	/// file exists; if it does not, the icon keeps whatever sprite it already had.
	/// </summary>
	void SetNativeAd()
	{
		titleTXT.text = Constants.adtitleMiniGames;

		callToActionTXT.text = Constants.adCalltoActionMiniGames;

		descriptionTXT.text = Constants.adDescriptionMiniGames;

		byte[] bytes;
		string url2 = Constants.putanjaDoLogoaMiniGames;

		if (System.IO.File.Exists(url2))
		{

			bytes = File.ReadAllBytes(url2);

			// The 128x128 size is only a starting size, because LoadImage resizes the texture to
			// the decoded image, so the sprite below covers the whole image with a centred pivot.
			Texture2D texture = new Texture2D(128, 128);

			texture.LoadImage(bytes);

			ikonica.sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));

		}



		nativeAdCeo.SetActive(true);
	}

	/// <summary>
	/// Returns true only when the ad flag is set and the title, call-to-action and description are
	/// all non-empty.
	/// </summary>
	bool ProveriDaLiImaNativeAd()
	{
		if (Constants.imaNativeAdMiniGames && !string.IsNullOrEmpty(Constants.adtitleMiniGames) && !string.IsNullOrEmpty(Constants.adCalltoActionMiniGames) && !string.IsNullOrEmpty(Constants.adDescriptionMiniGames))
		{
			return true;
		}
		else
		{
			return false;
		}

	}

	void OnEnable()
	{
		// Hides every promo first, so at most one of them is active after the checks below.
		for(int i = 0; i < games.Length; i++)
		{
			games[i].SetActive(false);
		}
		crossPromoCeo.SetActive(false);
		nativeAdCeo.SetActive(false);

		// Priority order: native ad, then each cross-promo app in a fixed order, then nothing. The
		// saved key "BlokirajReklame" only blocks the native ad, not the cross-promo.
		if (ProveriDaLiImaNativeAd() && !PlayerPrefs.HasKey("BlokirajReklame"))
		{
			SetNativeAd();
		}
		else if (!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Emma))
		{
			// Each games index matches its position in this chain, so the array needs at least
			// four entries.
			games[0].SetActive(true);
			crossPromoCeo.SetActive(true);
		}
		else if (!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Masha))
		{
			games[1].SetActive(true);
			crossPromoCeo.SetActive(true);
		}
		else if (!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Oscar))
		{
			games[2].SetActive(true);
			crossPromoCeo.SetActive(true);
		}
		else if (!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.LadyDog))
		{
			games[3].SetActive(true);
			crossPromoCeo.SetActive(true);
		}
		else
		{
			crossPromoCeo.SetActive(false);
			// With no promo to show, the panel offsets get the same fixed values that
			// SkloniNativeAdStackJump sets.
			panelTransform.offsetMax = new Vector2(panelTransform.offsetMax.x, -591.7f);
			panelTransform.offsetMin = new Vector2(panelTransform.offsetMin.x, 653.8f);
		}



		int scoreValue = PlayerPrefs.GetInt ("StarJumpCurrentScore", 0);

		brojKoina.text = "+ " + KontrolaBlokova._instanca.coinsScore;


		score.text = scoreValue.ToString ();


		// For example, a stored high score of 12 with a round score of 15 is replaced by 15; a
		// round score of 8 leaves it at 12.
		if (PlayerPrefs.GetInt ("StackJumpHighScore", 0) < scoreValue)
		{
			PlayerPrefs.SetInt ("StackJumpHighScore", scoreValue);
		}
			
		highScore.text = PlayerPrefs.GetInt ("StackJumpHighScore", 0).ToString ();


		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage("ScoreZaStarJump",scoreValue);
		}

		// Adds this round's coins to the saved total. OnDisable and both reload buttons zero the
		// counter, so enabling the screen again does not add them twice.
		PlayerPrefs.SetInt ("brojKoina", PlayerPrefs.GetInt ("brojKoina") + KontrolaBlokova._instanca.coinsScore);
	
	}

	void OnDisable()
	{
		KontrolaBlokova._instanca.coinsScore = 0;
	}


	// Use this for initialization
	void Start () {
		if (pozadinskiZvuk != null) {
			pozadinskiZvuk.Stop ();
		}
		Constants.odigraoMiniIgricu = true;
		Constants.brojacPartijaMiniGames++;


		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage("LogujFlurryDogadjaj","minigame_starjump_end");
		}


		if (Constants.pustenVideoMiniIgre) {
			Constants.pustenVideoMiniIgre = false;
			return;
		}
	}

	void PustiReklame()
	{
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage("PrikaziInterstitalReklamu", "starjump");
		}
	}





	// Update is called once per frame
	void Update () {

		// Escape opens the loader unless the Constants flag checked here is set, in which case it
		// asks Komunikacija to dismiss that overlay instead.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (!Constants.Chartboost) {
				loader.SetActive (true);
				
			}
			else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
		}	



		// Press records the hit and animates the button; release decides whether a click happened.
		if (Input.GetMouseButtonDown (0)) {

			rez = RaycastFunct (Input.mousePosition);

			if(rez != "")
			{
				AnimacijaDugmeta(rez,0);
			}
			

		} else if (Input.GetMouseButtonUp (0)) {



			if(rez != "")
			{
				string rez2 = RaycastFunct (Input.mousePosition);

				// A click counts only when press and release hit the same object, so dragging off
				// a button cancels it.
				if(rez == rez2)
				{
					if (rez2 == "LeaderboardDugme")
					{
						KlikZvuk.Play();

						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard (KojaIgrica);
						}
					}
					else if(rez2 == "RestartDugme")
					{
						PustiReklame();
						Debug.Log ("Klik na restart");
						// The coin counter is zeroed before the scene reloads, after an
						// interstitial has been requested.
						KontrolaBlokova._instanca.coinsScore = 0;
						KlikZvuk.Play();
						Application.LoadLevel (Application.loadedLevel);
					}
					else if(rez2 == "QuitDugme")
					{
						PustiReklame();
						Debug.Log ("Klik na restart");
						KontrolaBlokova._instanca.coinsScore = 0;
						KlikZvuk.Play();
						Application.LoadLevel (Application.loadedLevel);
					}
					else if(rez2 == "ReturnToMenuButton"){
						PustiReklame();
						KlikZvuk.Play();
						loader.SetActive(true);
					}
					else if(rez2 == "DoubleCoinsDugme"){
						
						KlikZvuk.Play();
						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").SendMessage("InAppKupovina","DoubleCoins");
						}
					}
					else if (rez2 == "emmaDugme")
					{
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.mycatemma.virtualpet");
					}
					else if (rez2 == "oscarDugme")
					{
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.oscarthecat.myvirtualpet");
					}
					else if (rez2 == "mashaDugme")
					{
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.mashathedog.myvirtualpet");
					}
					else if (rez2 == "ladyDogDugme")
					{
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.mytalkingladydog.virtualpet");
					}
					else if(rez2 == "nativeAdDugme")
					{
						// The native ad is hidden before Komunikacija opens its target.
						SkloniNativeAdStackJump();
						if (GameObject.Find ("Komunikacija") != null)
						{
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAdMiniGames ();
						}
					}
					else if(rez2 == "adchoiceDugme")
					{
						Application.OpenURL (Constants.adAdChoiceUrlMiniGames);
					}
				}
			}
			

			// Runs on every release, clicked or not, so a pressed button never stays in its
			// pressed state.
			AnimacijaDugmeta(rez,1);
		}
		
	}








	/// <summary>
	/// Hides the native ad and sets the panel to the same fixed offsets used when no promo is
	/// shown.
	/// </summary>
	public void SkloniNativeAdStackJump()
	{
		Debug.Log("SkloniNativeAdStarJump");
		nativeAdCeo.SetActive(false);
		panelTransform.offsetMax = new Vector2(panelTransform.offsetMax.x, -591.7f);
		panelTransform.offsetMin = new Vector2(panelTransform.offsetMin.x, 653.8f);
	}




	/// <summary>
	/// on 0 stores the name and sets the "dugmePritisnuto" bool to true; any other value clears it
	/// on the object stored at press time. Objects without an Animator are skipped.
	/// </summary>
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
	
	
	string RaycastFunct(Vector3 tach)
	{
		
		RaycastHit hitFarther;
		// Casts a 3D physics ray from the screen point, up to 30 units, and returns the hit
		// object's name or an empty string, so buttons need 3D colliders.
		Ray rayFarther = smashCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
		if(Physics.Raycast(rayFarther,out hitFarther,30))
		{
			
			return hitFarther.transform.name;
			
			
		}
		else
		{
			return string.Empty;
		}
		
	}
}

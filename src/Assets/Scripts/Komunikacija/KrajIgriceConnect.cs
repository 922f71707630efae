/*
 * Runs the end-of-round screen for a mini game. When enabled, it shows either a native ad panel or
 * one cross-promo tile, or resizes the panel when neither applies. It then writes the score and
 * the stored best, and passes the best to a scene object named "Komunikacija" through SendMessage.
 * Start counts finished rounds and asks for an interstitial on every second round unless a video
 * was just shown. Update turns mouse presses into raycast hits on named buttons, animates the
 * pressed button, and acts only when the press and the release hit the same object.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
using System.IO;

public class KrajIgriceConnect : MonoBehaviour
{
	public Camera smashCamera;
	public AudioSource KlikZvuk;
	public AudioSource pozadinskiZvuk;
	/// <summary>
	/// Name of the object hit on mouse down; it stays null until the first press and is compared
	/// with the hit on release, so dragging off a button cancels the click.
	/// </summary>
	string rez;

	/// <summary>
	/// Passed to OtvoriLeaderBoard to choose which leaderboard opens.
	/// </summary>
	public int KojaIgrica;
	public GameObject loader;

	//UI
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
	/// <summary>
	/// Indexes 0 to 3 match the order of the installed-app checks in OnEnable, so the array needs
	/// at least four entries.
	/// </summary>
	public GameObject[] games;


	/// <summary>
	/// Fills the ad texts from Constants and loads the icon from disk only if the file exists,
	/// otherwise the previous sprite stays. LoadImage resizes the 128x128 texture to the image's
	/// real size, and the sprite covers the whole texture with a centred pivot.
	/// </summary>
	void SetNativeAd()
	{
		titleTXT.text = Constants.adtitleMiniGames;
		callToActionTXT.text = Constants.adCalltoActionMiniGames;
		descriptionTXT.text = Constants.adDescriptionMiniGames;

		byte[] slika;
		string putanjaDoSlike = Constants.putanjaDoLogoaMiniGames;
		if(File.Exists(putanjaDoSlike))
		{
			slika = File.ReadAllBytes(putanjaDoSlike);
			Texture2D tex = new Texture2D(128,128);
			tex.LoadImage(slika);
			ikonica.sprite = Sprite.Create(tex, new Rect(0,0,tex.width,tex.height), new Vector2(0.5f,0.5f));
		}

		nativeAdCeo.SetActive(true);
	}

	bool ProveriDaLiImaNativeAd()
	{
		// True only when the ad flag is set and all three texts are non-empty; an icon is not
		// required.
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

		// Everything is hidden first so that, on each enable, at most one ad or promo tile ends up
		// visible.
		foreach (GameObject game in games) {
			game.SetActive (false);
		}
		crossPromoCeo.SetActive (false);
		nativeAdCeo.SetActive (false);

		// The native ad wins unless the "BlokirajReklame" key exists, whatever its value.
		// Otherwise the first of the four apps that is not installed gets its tile.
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
			// With neither an ad nor a promo, the panel edges are moved to fixed offsets to take
			// up the freed space.
			panelTransform.offsetMax = new Vector2(panelTransform.offsetMax.x,-591.7f);
			panelTransform.offsetMin = new Vector2(panelTransform.offsetMin.x,653.8f);
		}

		brojKoina.text = "+ " + LevelManager.THIS.CoinsWon.ToString ();
		score.text = LevelManager.GlobalScore.ToString();
		// The stored best changes only on a strictly higher score; a tie keeps the old value.
		if(PlayerPrefs.GetInt("ConnectHighScore",0) < LevelManager.GlobalScore)
		{
			PlayerPrefs.SetInt("ConnectHighScore",LevelManager.GlobalScore);
		}
		highScore.text = PlayerPrefs.GetInt("ConnectHighScore",0).ToString();

		int rekord = PlayerPrefs.GetInt ("ConnectHighScore", 0);
		if (GameObject.Find ("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ScoreZaConnect",rekord);
		}
	}

	void OnDisable()
	{
		// Clears the shared score so the next round starts from zero.
		LevelManager.GlobalScore=0;
	}

	void Start()
	{
		if (pozadinskiZvuk != null)
		{
			pozadinskiZvuk.Stop ();
		}
		Constants.odigraoMiniIgricu = true;
		Constants.brojacPartijaMiniGames++;
		if (GameObject.Find ("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","minigame_juicysplash_endgame");
		}
		// The flag is consumed, so the round right after a video skips the interstitial. Otherwise
		// ads run when the counter is even, e.g. on rounds 2 and 4.
		if (Constants.pustenVideoMiniIgre) 
		{
			Constants.pustenVideoMiniIgre = false;
		} 
		else 
		{
			if (Constants.brojacPartijaMiniGames % 2 == 0) {	
				PustiReklame ();
			}
		}
	}

	void PustiReklame()
	{
		if (GameObject.Find ("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu","juicysplash");
		}
	}


	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// When this flag is set, Escape asks "Komunikacija" to dismiss that overlay instead of
			// showing the loader.
			if(!Constants.Chartboost)
			{	
				loader.SetActive(true);
			}
			else
			{
				if (GameObject.Find ("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct (Input.mousePosition);

			if (rez != string.Empty) {
				AnimacijaDugmeta(rez,0);
			}
		} else{
			if (Input.GetMouseButtonUp (0)) {
				if(rez != null && rez != string.Empty)
				{
					string rez2 = RaycastFunct (Input.mousePosition);

					// A button acts only when the release hits the same named object as the press.
					if (rez == rez2) {
						if(rez == "LeaderboardDugme")
						{
							KlikZvuk.Play ();
							if (GameObject.Find ("Komunikacija") != null)
							{
								GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
							}
						}
						else
						{
							if(rez == "RestartDugme")
							{
								PustiReklame();
								Debug.Log("Klik na restart");
								LevelManager.GlobalScore=0;
								KlikZvuk.Play ();
								Application.LoadLevel(Application.loadedLevel);
							}
							else
							{
								if(rez == "QuitDugme")
								{
									PustiReklame();
									Debug.Log("Klik na restart");
									LevelManager.GlobalScore=0;
									KlikZvuk.Play ();
									Application.LoadLevel(Application.loadedLevel);
								}
								else
								{
									if(rez == "ReturnToMenuButton")
									{	
										PustiReklame();
										KlikZvuk.Play ();
										loader.SetActive(true);
									}
									else
									{
										if(rez == "DoubleCoinsDugme")
										{
											KlikZvuk.Play ();
											if (GameObject.Find ("Komunikacija") != null)
											{
												GameObject.Find("Komunikacija").SendMessage("InAppKupovina","DoubleCoins");
											}
										}
										else
										{
											if(rez == "emmaDugme")
									   		{
												Application.OpenURL("https://play.google.com/store/apps/details?id=com.mycatemma.virtualpet");
									   		}
											else if (rez == "oscarDugme") 
											{
												Application.OpenURL("https://play.google.com/store/apps/details?id=com.oscarthecat.myvirtualpet");
											}
											else if (rez == "mashaDugme") 
											{
												Application.OpenURL("https://play.google.com/store/apps/details?id=com.mashathedog.myvirtualpet");
											}
											else if (rez == "ladyDogDugme") 
											{
												Application.OpenURL("https://play.google.com/store/apps/details?id=com.mytalkingladydog.virtualpet");
											}
											else
											{
												if(rez == "nativeAdDugme")
												{
													nativeAdCeo.SetActive(false);
													if (GameObject.Find ("Komunikacija") != null)
													{
														GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAdMiniGames();
													}
												}
												else
												{
													if(rez == "adchoiceDugme")
													{
														Application.OpenURL(Constants.adAdChoiceUrlMiniGames);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// Runs on every release after a hit. It clears the animation of the button stored
				// at press time, even if the release landed elsewhere.
				AnimacijaDugmeta(rez,1);
			}
		}
	}

	public void SkloniNativeAdConnect()
	{
		nativeAdCeo.SetActive(false);
	}

	public void OdgledaoVideoConncet()
	{
		int koini = LevelManager.THIS.CoinsWon;
		// Adds CoinsWon to the stored coin total once more and shows the doubled figure, e.g. 15
		// won shows "+ 30".
		PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + koini);
		brojKoina.text = "+ " + (koini * 2).ToString ();
	}

	string pom = string.Empty;
	/// <summary>
	/// With on equal to 0, stores the name in pom and sets the pressed flag; any other value clears
	/// the flag on the object named in pom. Objects without an Animator are skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on){

		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}


	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		// Casts from the camera through the touch point and reports hits within 30 units. It
		// returns the hit transform's name, or an empty string when nothing is hit.
		Ray mray = smashCamera.ScreenPointToRay (tach + Vector3.forward*4.71f);
		if (Physics.Raycast (mray, out  hit, 30)) {
			return hit.transform.name;

		} else return string.Empty;
	}
}

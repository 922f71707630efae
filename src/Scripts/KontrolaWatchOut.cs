/*
 * Runs a two-sided tap game. At each round start, one side is picked at random as "big" and the
 * matching pair of Delovi is activated. Each frame Update slides Levo and Desno toward opposite
 * ends. The player taps each screen half at most once per round. The first tap starts ProveriSkok,
 * which awards a coin if the markers have crossed; each coin speeds things up and raises the
 * score. KrajJedne schedules Nova, which starts the next round. Poginuo ends the game, banks the
 * coins and opens the revive or end screen; PocniOpet resets the state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using ArabicSupport;

public class KontrolaWatchOut : MonoBehaviour {
	
	#region Public var.

	/// <summary>
	/// Used only for the pause-button raycast; side taps are judged with Camera.main.
	/// </summary>
	public Camera hudCamera;

	// Zvuk novcica
	public AudioSource NovcicSound;

	// Zvuk ubistva
	public AudioSource GameOver;

	// Zvuk skoka
	public AudioSource Jump;

	// Dugme
	public AudioSource dugme;

	// Sredisnja linija
	public SpriteRenderer Belo;
	public SpriteRenderer Sivo;
	
	public SpriteRenderer Belo2;
	public SpriteRenderer Sivo2;

	// Pozadina
	public GameObject PrvaPozadina;
	public GameObject DrugaPozadina;

	// Boje
	public Color[] Boje;

	// Score trenutne partije
	public TextMesh Brojka;

	// Novcici
	public Text BrojkaCoins;

	// Novcici na kraju
	public Text BrojkaCoinsFinal;

	// Sredisnja linija
	public Transform Levo;
	/// <summary>
	/// Update moves Levo toward x = 1000 and Desno toward x = -1000; VratiPozicije puts both back
	/// at local (-10, 1.01, 0).
	/// </summary>
	public Transform Desno;

	// Delovi zivotinje
	public GameObject[] Delovi;

	// Kraj ekran
	public GameObject KrajEkran;

	// Score text
	public Text ScoreText;

	// High score
	public Text HighscoreText;

	// Pauza ekran
	public GameObject PauzaEkran;

	// HUD gameobject
	public GameObject HUD;

	#endregion

	#region Private var.

	/// <summary>
	/// Coins collected this game. Drives speed, Nova's delay, the colour step, the revive threshold
	/// and the payout.
	/// </summary>
	private int broj;

	/// <summary>
	/// Rises 3 per coin, so 4 coins give 12.
	/// </summary>
	private int scoreWatchOut;

	/// <summary>
	/// Taps on each side this round, 0 or 1; Nova and PocniOpet reset both counters to 0.
	/// </summary>
	private int BrojKlikaLevo;

	private int BrojKlikaDesno;

	/// <summary>
	/// Movement per frame is Brzina * deltaTime * Mnozi; at the start, 0.06 * 50 is 3 units per
	/// second.
	/// </summary>
	private float Mnozi = 50;

	private float Brzina = 0.06f;

	/// <summary>
	/// True while the left big part shows. It picks which Delovi and animators a tap drives, and
	/// which transform keeps moving after Kraj.
	/// </summary>
	private bool LevoVeliki;

	/// <summary>
	/// Set by Poginuo and cleared by PocniOpet. While set, it blocks taps, coin checks, new rounds
	/// and pausing.
	/// </summary>
	private bool Kraj;

	private bool prva = true;

	/// <summary>
	/// Only incremented, once every fifth coin.
	/// </summary>
	private int BojaPoRedu;

	// Komunikacija sa Admobom i Flerijem
	private Komunikacija kom;

	//privremena promenljiva
	private string rez;
	/// <summary>
	/// Name of the pressed button, so the release resets that same one.
	/// </summary>
	private string pom = string.Empty;
	
	private bool Pauza;

	// revivve ekran
	public GameObject revivveEkran;
	public GameObject revivveEkran2;

	#endregion

	/// <summary>
	/// Coin sprite. ProveriSkok shows it and Novcic hides it 0.7 s later.
	/// </summary>
	public GameObject novcic;

	// camere za novcice
	public GameObject Levo1;
	/// <summary>
	/// ProveriSkok compares the x of whichever of Levo1/Levo2 and Desno1/Desno2 is active.
	/// </summary>
	public GameObject Levo2;
	public GameObject Desno1;
	public GameObject Desno2;

	// zvezdice
	public GameObject zvezdice;

	/// <summary>
	/// KlikLevo and KlikDesno set the jump bools; KrajJedne clears all four.
	/// </summary>
	public Animator leviAnimatorMali;
	public Animator leviAnimatorVeliki;
	public Animator desniAnimatorMali;
	public Animator desniAnimatorVeliki;

	// Use this for initialization
	void Start () {

		
		// 50/50 choice of which side is big in the first round.
		if (Random.Range(0,100) < 50) {
			PustiLevoVeliki ();
		}
		else{
			PustiDesnoVeliki();
		}

		// Clears this game's prefs so the end screen never shows the previous game's values.
		PlayerPrefs.SetInt ("CurrentCoinsClash", 0);
		PlayerPrefs.SetInt ("CurrentScoreWatchOut", 0);

		if(GameObject.Find("Komunikacija") != null){
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		ScoreText.text = scoreWatchOut.ToString ();

		BrojkaCoins.text = PlayerPrefs.GetInt ("brojKoina").ToString ();
	}

	public void PromeniBoju(){
		BojaPoRedu++;
	}
	
	// metoda za smrt lika
	
	public void Poginuo(){

		// pitanje sa videom
		if (GameObject.Find ("Komunikacija") != null) {
			// Asks Komunikacija to check video ads with the "ostalo" tag; the call is skipped if
			// that object is absent.
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
		}
		
		// The end screen reads this key for the coins line.
		PlayerPrefs.SetInt ("CurrentCoinsClash", broj);

		HUD.SetActive (false);
		Debug.Log ("Kraj");
		GameOver.Play ();
		Kraj = true;

		BrojkaCoinsFinal.text = broj.ToString ();


		#region smestanje koina u PlajerPrefs

		// Coins are banked here. A later doubling only adds broj once more; e.g. 6 coins bank 6
		// now, and the end screen adds 6 more while showing +12.
		int p = PlayerPrefs.GetInt ("brojKoina");
		int suma = p + broj;
		PlayerPrefs.SetInt ("brojKoina", suma);

		#endregion

		#region Ako se ne slucajno glume revivve pozicije

		// Revive is offered only with video ads on, no KupioIgru key and at least 9 coins; 8 coins
		// go straight to the end screen.
		if (Constants.imaVideoReklame && !PlayerPrefs.HasKey ("KupioIgru") && broj >= 9) {
			StartCoroutine ("UpaliReviveEkran");
		} else {
			StartCoroutine ("UpaliZadnji");
		}

		#endregion

		// unistavamo holder zvezdica
		if (GameObject.Find ("HolderZaZvezdiceWatchOut(Clone)") != null) {
			Destroy(GameObject.Find ("HolderZaZvezdiceWatchOut(Clone)"));
		}
	}

	/// <summary>
	/// Shows the first revive screen after one second.
	/// </summary>
	IEnumerator UpaliReviveEkran(){
		yield return new WaitForSeconds (1f);
		revivveEkran.SetActive (true);
	}

	/// <summary>
	/// Declining revive closes both revive screens and opens the end screen with coins unchanged.
	/// </summary>
	public void PoginuoSigurno(){
		revivveEkran.SetActive (false);
		revivveEkran2.SetActive (false);
		KrajEkran.SetActive (true);
	}

	/// <summary>
	/// The flag makes the end screen's OnEnable show double and bank one extra broj; here only the
	/// text shows broj * 2.
	/// </summary>
	public void OdgledaoVideoWatchOut(){
		revivveEkran.SetActive (false);
		revivveEkran2.SetActive (false);
		Constants.odgledaoVideoClash = true;

		int coinsZaPrikaz = broj * 2;
		BrojkaCoinsFinal.text = coinsZaPrikaz.ToString ();
		KrajEkran.SetActive (true);
		Debug.Log ("Turn On Final Screen!");
	}
	
	public int BrojOsvojenihCoina(){
		return broj;
	}
	
	IEnumerator UpaliZadnji(){
		yield return new WaitForSeconds (1f);
		KrajEkran.SetActive (true);
	}
	
	/// <summary>
	/// Started by the first tap of a round and checked 0.5 s later. A point is scored when the
	/// active left marker's x exceeds the active right marker's x; e.g. Levo1 at 0.4 and Desno2 at
	/// -0.2 give a coin. Nothing happens after Kraj.
	/// </summary>
	IEnumerator ProveriSkok(){
		yield return new WaitForSeconds (0.5f);
		if (!Kraj) {
			bool poen = false;
			
			if(Levo1.activeInHierarchy){
				if(Desno1.activeInHierarchy){
					if(Levo1.transform.position.x > Desno1.transform.position.x){
						//dobija coin
						poen = true;
					}
				}
				else{
					if(Levo1.transform.position.x > Desno2.transform.position.x){
						//dobija coin
						poen = true;
					}
				}
			}
			else{
				if(Desno1.activeInHierarchy){
					if(Levo2.transform.position.x > Desno1.transform.position.x){
						//dobija coin
						poen = true;
					}
				}
				else{
					if(Levo2.transform.position.x > Desno2.transform.position.x){
						//dobija coin
						poen = true;
					}
				}
			}
			
			if(poen){
				// Toggling off then on restarts the coin object. Novcic is restarted so only the
				// newest hide timer runs.
				novcic.SetActive(false);
				novcic.SetActive (true);
				StopCoroutine("Novcic");
				StartCoroutine("Novcic");

				NovcicSound.Play();
				broj++;
				scoreWatchOut += 3;

				ScoreText.text = scoreWatchOut.ToString ();

				PlayerPrefs.SetInt("CurrentScoreWatchOut", scoreWatchOut);

				// Colour step on coins 5, 10, 15 and so on.
				if(broj % 5 == 0){
					PromeniBoju();
				}
				
				// Coins 1–9 add 0.003 each and later coins add 0.002, so after 10 coins Brzina is
				// 0.06 + 0.027 + 0.002 = 0.089.
				if(broj < 10)
				{
					Brzina += 0.003f;
				}else if(broj < 20){
					Brzina += 0.002f;
				}else{
					Brzina += 0.002f;
				}
				
				Brojka.text = broj.ToString ();

				// Shows bank plus this game's coins, since broj is banked only in Poginuo.
				BrojkaCoins.text = (PlayerPrefs.GetInt ("brojKoina") + broj).ToString ();
			}
			
			yield return new WaitForSeconds (0.5f);
		}
	}

	/// <summary>
	/// After 0.7 s, spawns the star effect at the coin's first child and hides the coin.
	/// </summary>
	IEnumerator Novcic(){

		yield return new WaitForSeconds (0.7f);

		GameObject zvez = Instantiate(zvezdice);
		zvez.transform.position = novcic.transform.GetChild (0).transform.position;

		novcic.SetActive(false);
	}

	/// <summary>
	/// Going to the background mid-game opens the pause screen unless it is already open or the
	/// game has ended.
	/// </summary>
	void OnApplicationPause(bool paused){
		if (paused) {
			if(!Kraj && !PauzaEkran.activeInHierarchy){
				Debug.Log ("pauza");
				Pauza = true;
				PauzaEkran.SetActive(true);
				HUD.SetActive(false);
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Marks a press handled this frame, so a release in the same frame is ignored.
		bool obradjenKlik = false;

		if (Input.GetMouseButtonDown (0)) {
			
			// Presses are ignored once both sides have been tapped this round.
			if(BrojKlikaLevo != 1 || BrojKlikaDesno != 1){
				if(!Kraj && !PauzaEkran.activeInHierarchy){
					obradjenKlik = true;
					rez = RaycastFunct(Input.mousePosition);
					// The pause button only animates on press; pausing happens on release.
					if(rez == "PauzaDugme"){
						AnimacijaDugmeta(rez, 0);
					}
					else if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x < 0f) {
						if(BrojKlikaLevo == 0){
							//move left
							Jump.Play();
							
							KlikLevo();
							BrojKlikaLevo++;
							
							// proverava da li je to prvi skok
							if(BrojKlikaDesno + BrojKlikaLevo == 1){
								// pokrene se coroutina za proveru da li je lik prosao preko novcica
								StopCoroutine("ProveriSkok");
								// Only the round's first tap starts the check; stopping first
								// keeps a single check running.
								StartCoroutine("ProveriSkok");
							}
						}
						
					} else {
						
						if(BrojKlikaDesno == 0){
							//move right
							
							Jump.Play();
							
							KlikDesno();
							BrojKlikaDesno++;
							
							// proverava da li je to prvi skok
							if(BrojKlikaDesno + BrojKlikaLevo == 1){
								// pokrene se coroutina za proveru da li je lik prosao preko novcica
								StopCoroutine("ProveriSkok");
								StartCoroutine("ProveriSkok");
							}
							
							
						}
					}
				}
				
				
			}
		} 
		
		// Not gated by Kraj, so releasing on the pause button opens pause even after the game
		// ends.
		if (!obradjenKlik && Input.GetMouseButtonUp (0)) {
			rez = RaycastFunct(Input.mousePosition);
			
			if(rez == "PauzaDugme"){
				Debug.Log ("pauza");
				dugme.Play();
				Pauza = true;
				PauzaEkran.SetActive(true);
				HUD.SetActive(false);
			}
			
			AnimacijaDugmeta(rez, 1);
		}
		
		// Escape pauses only while the game is running.
		if (Input.GetKeyUp (KeyCode.Escape) && !Kraj) {
			dugme.Play ();
			Pauza = true;
			PauzaEkran.SetActive(true);
			HUD.SetActive(false);
		}
		
		// All movement freezes while the pause screen is active.
		if(!PauzaEkran.activeInHierarchy){
			if (!Kraj) {
				Levo.position = Vector3.MoveTowards (Levo.position, new Vector3 (1000, Levo.position.y, 0), Brzina * Time.deltaTime * Mnozi);
				Desno.position = Vector3.MoveTowards (Desno.position, new Vector3 (-1000, Desno.position.y, 0), Brzina * Time.deltaTime * Mnozi);
			} else {
				// After death, only the big side keeps sliding.
				if (LevoVeliki) {
					Levo.position = Vector3.MoveTowards (Levo.position, new Vector3 (1000, Levo.position.y, 0), Brzina * Time.deltaTime * Mnozi);
				} else {
					Desno.position = Vector3.MoveTowards (Desno.position, new Vector3 (-1000, Desno.position.y, 0), Brzina * Time.deltaTime * Mnozi);
				}
			}
		}
		
	}

	//ovaj metod se pokrece za OnButtonClick u Unitiju za Inicijalizaciju igre
	public void PocniOpet(){

		// Kraj must be cleared first, because VratiPozicije does nothing while it is set.
		Kraj = false;

		VratiPozicije ();

		broj = 0;
		
		scoreWatchOut = 0;
		
		Brojka.text = "0";
		
		BrojKlikaLevo = 0;
		
		BrojKlikaDesno = 0;
		
		Brzina = 0.06f;

	}

	//metod za klik na levo dugme

	public void KlikLevo(){

		// Drives Delovi[0] with the big left animator when LevoVeliki, else Delovi[1] with the
		// small one; these match the parts the Pusti methods activate.
		Debug.Log ("KlikLevo");

		if (LevoVeliki) {
			//pustiemo levu nogu
			Delovi[0].GetComponent<Animation>().Play("Skok");

			leviAnimatorVeliki.SetBool("LevoAnimSkok", true);
		} else {
			//pustiemo levu nogu
			Delovi[1].GetComponent<Animation>().Play("Skok");

			leviAnimatorMali.SetBool("LevoAnimSkok", true);
		}
	}

	/// <summary>
	/// Clears all jump bools and restarts Nova, so only one pending round start exists; after Kraj
	/// no new round is scheduled.
	/// </summary>
	public void KrajJedne(){
		leviAnimatorMali.SetBool("LevoAnimSkok", false);
		desniAnimatorMali.SetBool("DesnoAnimSkok", false);
		leviAnimatorVeliki.SetBool("LevoAnimSkok", false);
		desniAnimatorVeliki.SetBool("DesnoAnimSkok", false);
		StopCoroutine ("Nova");
		if (!Kraj) {
			StartCoroutine ("Nova");
		}
	}

	/// <summary>
	/// The delay shrinks with coins: under 5 it is 0.5 s, 5–9 is 0.4 s, 10–19 is 0.3 s and 20 or
	/// more is 0.2 s.
	/// </summary>
	IEnumerator Nova(){

		if (broj < 5) {
			yield return new WaitForSeconds (0.5f);	
		} else if (broj < 10) {
			yield return new WaitForSeconds (0.4f);	
		} else if (broj < 20) {
			yield return new WaitForSeconds (0.3f);	
		} else {
			yield return new WaitForSeconds (0.2f);	
		}

		// Checked again because the game can end during the wait.
		if (!Kraj) {

			BrojKlikaLevo = 0;
			BrojKlikaDesno = 0;
			
			if (UnityEngine.Random.Range(0,100) < 50) {
				PustiLevoVeliki ();
			}
			else{
				PustiDesnoVeliki();
			}
		}
	}

	// metod za klik na desno dugme

	public void KlikDesno(){

		// When LevoVeliki, drives Delovi[3] with the small right animator; otherwise Delovi[2]
		// with the big one.
		Debug.Log ("KlikDesno");
		
		if (LevoVeliki) {
			//pustiemo desnu nogu
			Delovi[3].GetComponent<Animation>().Play("Skok");
			
			desniAnimatorMali.SetBool("DesnoAnimSkok", true);
		} else {
			//pustiemo desnu nogu
			Delovi[2].GetComponent<Animation>().Play("Skok");

			desniAnimatorVeliki.SetBool("DesnoAnimSkok", true);
		}

	}

	#region Reset metoda

	/// <summary>
	/// Does nothing once Kraj is set, so positions stay where the game ended until PocniOpet.
	/// </summary>
	public void VratiPozicije(){

		if (!Kraj) {
			Delovi[0].transform.localPosition = new Vector3 (-2.55f, 0, 0);
			Delovi[1].transform.localPosition = new Vector3 (-2.55f, 0, 0);

			Delovi[2].transform.localPosition = new Vector3 (2.55f, 0, 0);
			Delovi[3].transform.localPosition = new Vector3 (2.55f, 0, 0);

			Levo.localPosition = new Vector3 (-10f, 1.01f, 0);
			Desno.localPosition = new Vector3 (-10f, 1.01f, 0);
		}

	}

	#endregion

	/// <summary>
	/// Big right: activates Delovi[1] and [2] and hides [0] and [3].
	/// </summary>
	public void PustiDesnoVeliki(){

		LevoVeliki = false;

		VratiPozicije ();

		Delovi[0].SetActive (false);
		Delovi[1].SetActive (true);
		Delovi[2].SetActive (true);
		Delovi[3].SetActive (false);

	}

	/// <summary>
	/// Big left: activates Delovi[0] and [3] and hides [1] and [2].
	/// </summary>
	public void PustiLevoVeliki(){

		LevoVeliki = true;

		VratiPozicije ();

		Delovi[0].SetActive (true);
		Delovi[1].SetActive (false);
		Delovi[2].SetActive (false);
		Delovi[3].SetActive (true);

	}

	// Animacija na dugmetu

	private
	void AnimacijaDugmeta(string arg, int on){
		// With on == 0, remembers arg in pom and presses it; otherwise releases the object in pom
		// regardless of arg.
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

/*
 * Runs a stack-jump minigame in which each tap makes the character jump and each landing, reported
 * through KarakterNaZemlji, raises the score and coins, switches the side and height of the next
 * block and sends it out faster. Start spawns the first block at visinaPrvogBloka, so play repeats
 * as block, tap, landing, next block. The static _instanca and the flags pauseGameStackJump and
 * gameOverStackJump let other scripts reach this controller and read its state. GameOverStackJump
 * shows either the double-coins offer or the end screen, and OdgledaoVideoStackJump then doubles
 * the coins. Taps on HUD objects whose names contain "Dugme" act as buttons instead of jumps.
 */
using UnityEngine;
using UnityEngine.UI;

public class KontrolaBlokova : MonoBehaviour {

	public static KontrolaBlokova _instanca;
	public static bool pauseGameStackJump;
	public static bool gameOverStackJump;

	public Camera HudCamera;
	public GameObject blokPrefab;
	public StackJumpModelAnimator karakter;
	public float jacinaSkoka = 7f;
	public float pocetnaPozicija = 4f;
	public float visinaPrvogBloka = 1f;
	public float visinaBloka = 1f;
	public float brzina = 2f;
	public float ubrzanje = 0.05f;

	public Text scoreTXT;
	public GameObject HUD;
	public GameObject pausaObjekat;
	public GameObject doubleCoinsObjekat;
	public GameObject krajIgreObjekat;
	public AudioSource KlikZvuk;

	[HideInInspector]
	public int coinsScore;
	int score;
	float visinaSledeceg;
	bool saLeva = true;
	bool uSkoku;
	bool detectGameOver;

	string rez2dKamera = string.Empty;
	string pom = string.Empty;

	void Awake () {
		_instanca = this;
	}

	void Start () {
		pauseGameStackJump = false;
		gameOverStackJump = false;
		PlayerPrefs.SetInt ("StarJumpCurrentScore", 0);
		scoreTXT.text = score.ToString ();
		visinaSledeceg = visinaPrvogBloka;
		PosaljiBlok ();
	}

	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera.Contains ("Dugme")) {
				AnimacijaDugmeta (rez2dKamera, 0);
			} else if (!pauseGameStackJump && !gameOverStackJump && !uSkoku) {
				uSkoku = true;
				karakter.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, jacinaSkoka);
				karakter.SetAnimationState (1);
			}
		} else if (Input.GetMouseButtonUp (0)) {
			string temporary = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera.Contains ("Dugme")) {
				// The click counts only if the release hits the same object as the press, but the
				// pressed look is removed either way.
				if (rez2dKamera == temporary) {
					KlikNa2DObjekat (temporary);
				}
				AnimacijaDugmeta (rez2dKamera, 1);
			}
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "PauseDugme" && !gameOverStackJump) {
			KlikZvuk.Play ();
			PaliGasiPauzu (true);
		}
	}

	void PosaljiBlok(){
		GameObject blok = Instantiate (blokPrefab);
		blok.GetComponent<PodesiGrafikuZaBrod> ().PodesiGrafikuBroda ();
		blok.GetComponent<KretanjeBlokova> ().SetUpPoz (saLeva, pocetnaPozicija, visinaSledeceg);
		blok.GetComponent<KretanjeBlokova> ().SetSpeed (brzina);
	}

	public void KarakterNaZemlji(){
		uSkoku = false;
		karakter.SetAnimationState (0);
		score++;
		coinsScore++;
		PlayerPrefs.SetInt ("StarJumpCurrentScore", score);
		scoreTXT.text = score.ToString ();

		saLeva = !saLeva;
		// With the defaults, three landings lift the next block from 1 to 4, and ten landings
		// raise the speed from 2 to 2.5.
		visinaSledeceg += visinaBloka;
		brzina += ubrzanje;
		karakter.UpaliAnimacijaOkretanja (saLeva);
		PosaljiBlok ();
	}

	public void GameOverStackJump(bool left, bool fell){
		// Only the first report counts, so later calls from other blocks do nothing.
		if (!detectGameOver) {
			detectGameOver = true;
			gameOverStackJump = true;
			HUD.SetActive (false);
			if (Constants.imaVideoReklame && coinsScore > 0) {
				doubleCoinsObjekat.SetActive (true);
			} else {
				krajIgreObjekat.SetActive (true);
			}
			Debug.Log (" GAME OVER levo: " + left + " pao: " + fell);
		}
	}

	public void PaliGasiPauzu(bool arg){
		pauseGameStackJump = arg;
		pausaObjekat.SetActive (arg);
	}

	public void OdgledaoVideoStackJump(){
		// Seven coins become 14.
		coinsScore = coinsScore * 2;
		doubleCoinsObjekat.SetActive (false);
		krajIgreObjekat.SetActive (true);
	}

	void AnimacijaDugmeta(string arg, int on){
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

	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		// A ray from the HUD camera is tested against 3D colliders up to 30 units away. A miss
		// returns an empty string, which never contains "Dugme".
		Ray ray = HudCamera.ScreenPointToRay (tach + (Vector3.forward * 4.71f));
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}

/*
 * Runs a stacking game. Each tap that misses a HUD button drops a block prefab from the moving
 * crane into Container, and a coroutine animates the crane and blocks further drops until it ends.
 * FloorCollision and SetUpForLerp handle landings: they count blocks, add score, award coins by
 * horizontal alignment and, after three blocks, raise this object one unit. Every tezinaIgre
 * blocks, the block and crane sizes step up, capped at the last prefab, and the previous batch is
 * frozen. The static pauseGame and gameOver flags gate input, drops and movement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TowerHolder : MonoBehaviour {
	/// <summary>
	/// Assigned in the constructor, so it refers to the most recently constructed instance.
	/// </summary>
	public static TowerHolder _instanca = null;
	public Camera HudCamera;
	private string rez2dKamera = string.Empty;
	public Transform Crane;
	public Transform CraneHolder;
	public Transform Container;
	public Transform osnova;
	public Animator cranAnimator;
	public Animator dizalicaAnimator;
	public float lerpTime = 1f;
	/// <summary>
	/// Batch length: at each multiple of it above 1, the sizes grow and the blocks freeze.
	/// </summary>
	public int tezinaIgre = 6;

	public GameObject[] prefabObjekati;
	GameObject finalObjekat;
	

	/// <summary>
	/// Landings counted so far; it also indexes the sounds and Container's children.
	/// </summary>
	int counter;
	bool lerp;
	float targetY;
	int counterCrane = 1;
    public Text coinsScoreTXT;
    [HideInInspector]
    public int coinsScore;
    public int gameScore;
	public static bool pauseGame;
	public static bool gameOver;
	public GameObject pausaObjekat;
	public GameObject krajIgreObjekat;
	public GameObject doubleCoinsObjekat;
	public GameObject tutorijal;
	public GameObject efekatPinPoint;


	public AudioSource KlikZvuk;
	public AudioSource pinPointZvuk;
	public AudioSource gameOverZuvk;
	public AudioSource[] redjanjeZgradaZvuci;
	bool detectgameOver;
	int craneSize;
	/// <summary>
	/// True while the crane coroutine runs, so no drop happens mid-animation.
	/// </summary>
	bool blokirajPustanje;
	/// <summary>
	/// Set when a batch completes and consumed on the next drop.
	/// </summary>
	bool freezOnNext;
	int blockSize;


	private string pom = string.Empty;

	public TowerHolder () {
		_instanca = this;
	}

	// Use this for initialization
	void Start () {
		blokirajPustanje = false;
		pauseGame = false;
		gameOver = false;
		lerp = false;
        coinsScore = 0;
        coinsScoreTXT.text = coinsScore.ToString();
		gameScore = 0;
		CraneSetUp (0);
		dizalicaAnimator.SetInteger ("stanjeDizalice",0);
		// The key's presence alone decides this, so the tutorial shows on the first run only.
		if (!PlayerPrefs.HasKey ("tutoralTowers")) {
			PlayerPrefs.SetString ("tutoralTowers","sss");
			tutorijal.SetActive(true);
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
			else if (!pauseGame && !gameOver) {
				PaliGasiPauzu (true);
			}
		}

		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera.Contains ("Dugme")) {
				AnimacijaDugmeta (rez2dKamera, 0);
			} 
		} else if (Input.GetMouseButtonUp(0))
		{
			string temporary = RaycastFunct2DCamera (Input.mousePosition);
			// A release counts as a button interaction if either end was on a button, so sliding
			// off a button never drops a block.
			if (temporary.Contains("Dugme") || rez2dKamera.Contains("Dugme")) {
				if (rez2dKamera == temporary) {
					KlikNa2DObjekat (temporary);
				}
				AnimacijaDugmeta (rez2dKamera, 1);
			}
			else if(!pauseGame && !gameOver && !blokirajPustanje){
				finalObjekat = ReturnBlockSize();
				// Parenting to Container keeps child order equal to drop order, which FreezBlocks
				// and the landing handlers index by.
				GameObject blokZgrade = Instantiate (finalObjekat, Crane.position,Quaternion.identity,Container);
				blokZgrade.transform.localEulerAngles = new Vector3(180,0,180);
				blokZgrade.GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Static;
				blokZgrade.GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Dynamic;
				Crane.GetComponent<moveLeftRight> ().StopMoving ();
				CranAnimacija ();
				// Freezing runs after the new block is dropped, so it covers the previous batch
				// but not the new block.
				if (freezOnNext) {
					freezOnNext = false;
					FreezBlocks ();
				}

				if (tutorijal.activeInHierarchy) {
					tutorijal.SetActive (false);
				}



			}
		}

		if (lerp && !pauseGame && !gameOver) {
			// Each frame closes the fraction lerpTime * deltaTime of the gap; at 60 fps with
			// lerpTime 1 that is about 1.7 %, until the gap falls below 0.0001.
			float newY = Mathf.Lerp (transform.position.y, targetY, lerpTime * Time.deltaTime);	
			transform.position = new Vector3 (transform.position.x, newY, transform.position.z);
			if (Vector3.Distance (transform.position, new Vector3 (transform.position.x, targetY, transform.position.z)) < 0.0001f) {
				lerp = false;
			}
		}	
	}



	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "PauseDugme") {
			KlikZvuk.Play ();
			PaliGasiPauzu (true);

		}
	}



	public void PaliGasiPauzu(bool arg){
		if (arg) {
			pauseGame = true;
			pausaObjekat.SetActive (true);
		} else {
			pauseGame = false;
			pausaObjekat.SetActive (false);
		}
	}

	public void GameOver(){
		// The guard makes the end screens and sound happen once; the video offer needs ads
		// available and at least one coin.
		if (!detectgameOver) {
			detectgameOver = true;
			gameOver = true;
			doubleCoinsObjekat.SetActive (false);
			krajIgreObjekat.SetActive (false);
			if (Constants.imaVideoReklame && coinsScore > 0) {
				doubleCoinsObjekat.SetActive (true);
			} else {
				krajIgreObjekat.SetActive (true);
			}
			gameOverZuvk.Play ();
			Debug.Log (" GAME OVER ");
		}
	}

	public void OdgledaoVideoTower(){
		coinsScore = coinsScore * 2;
		doubleCoinsObjekat.SetActive (false);
		krajIgreObjekat.SetActive (true);
	}


	/// <summary>
	/// With tezinaIgre 6, craneSize grows at 6, 12, and so on; arg 0 passes the modulo test but
	/// fails arg &gt; 1. Only the child at craneSize stays active.
	/// </summary>
	void CraneSetUp(int arg){
		if ((arg % tezinaIgre) == 0 && arg > 1) {
			craneSize++;
			if (craneSize > (prefabObjekati.Length - 1)) {
				craneSize = prefabObjekati.Length - 1;
			}
		}

		for (int i = 0; i < CraneHolder.childCount; i++) {
			CraneHolder.GetChild (i).gameObject.SetActive (false);
		}
		CraneHolder.GetChild (craneSize).gameObject.SetActive (true);
	}

	void CranAnimacija(){
		blokirajPustanje = true;
		StartCoroutine ("SpustiKranDole");
	}

	/// <summary>
	/// Size 0 sets states 1 then 0, size 1 sets 3 then 2, size 2 sets 5 then 4, and larger sizes
	/// set 7 then 6. The crane hides 0.2 s in and reappears 1 s later.
	/// </summary>
	IEnumerator SpustiKranDole(){
		
		if (craneSize == 0) {
			dizalicaAnimator.SetInteger ("stanjeDizalice",1);
		} else if (craneSize == 1) {
			dizalicaAnimator.SetInteger ("stanjeDizalice",3);
		}
		else if (craneSize == 2) {
			dizalicaAnimator.SetInteger ("stanjeDizalice",5);
		} else {
			dizalicaAnimator.SetInteger ("stanjeDizalice",7);
		}


		yield return new WaitForSeconds (0.2f);
		CraneHolder.gameObject.SetActive (false);
		cranAnimator.SetBool ("cranGoreDole", true);
		yield return new WaitForSeconds (1f);

		if (craneSize == 0) {
			dizalicaAnimator.SetInteger ("stanjeDizalice",0);
		} else if (craneSize == 1) {
			dizalicaAnimator.SetInteger ("stanjeDizalice",2);
		}
		else if (craneSize == 2) {
			dizalicaAnimator.SetInteger ("stanjeDizalice",4);
		} else {
			dizalicaAnimator.SetInteger ("stanjeDizalice",6);
		}


		CraneHolder.gameObject.SetActive (true);
		cranAnimator.SetBool ("cranGoreDole", false);
		blokirajPustanje = false;
	}

	/// <summary>
	/// Handles the landing on the base: the block is compared with osnova, counter goes from 0 to 1
	/// and the score gains 1.
	/// </summary>
	public void FloorCollision(){
		redjanjeZgradaZvuci [counter].Play ();
		counter++;
		if (blockSize == 0) {
			gameScore = gameScore + counter;
		} else {
			gameScore = gameScore + counter;
		}


		ProveriZaPinPointEfekat (osnova, Container.GetChild (Container.childCount - 1).transform);
	}

	public void SetUpForLerp(){
		// The sound index is clamped to the last clip.
		if (counter < (redjanjeZgradaZvuci.Length - 1)) {
			redjanjeZgradaZvuci [counter].Play ();
		} else {
			redjanjeZgradaZvuci [redjanjeZgradaZvuci.Length - 1].Play ();
		}

		counter++;
		// The camera rises only once counter exceeds 3.
		if (SetCameraPos ()){
			targetY = transform.position.y + 1f;
			lerp = true;
		}
		if (blockSize == 0) {
			// Both branches add counter, so the nth block adds n; after four blocks the score is 1
			// + 2 + 3 + 4 = 10.
			gameScore = gameScore + counter;
		} else {
			gameScore = gameScore + counter;
		}

		// With tezinaIgre 6, counter 6 arms the freeze for the next drop.
		freezOnNext = CheckForFreez ();
		CraneSetUp (counter);

		print (counter);

		// Needs at least two children: the previously placed block and the newest one.
		Transform prethodni = Container.GetChild (Container.childCount - 2).transform;
		Transform poslednji = Container.GetChild (Container.childCount - 1).transform;

		ProveriZaPinPointEfekat (prethodni, poslednji);
		// Appends "staro" to the second-to-last block's name.
		if (counter > 1) {
			int pretposlednji = Container.childCount - 2;
			Container.GetChild (pretposlednji).gameObject.name = Container.GetChild (pretposlednji).gameObject.name + "staro";
		}

			

	}

	void ProveriZaPinPointEfekat(Transform obj1, Transform obj2){
		if (gameOver || pauseGame) {
			return;
		} 
		// The first block always gets the x test. A matching mesh name with |dx| < 0.05 earns 5
		// coins and the effect; every other case earns 2.
		if ( (obj1.GetComponent<MeshFilter> ().mesh).name == (obj2.GetComponent<MeshFilter> ().mesh).name || counter == 1) {
			float axisxDifference = Mathf.Abs (obj1.position.x - obj2.position.x);
			if (axisxDifference < 0.05f) {
				Debug.Log ("Savrseno poklapanje: " + axisxDifference);
				efekatPinPoint.SetActive (true);
				pinPointZvuk.Play ();
                coinsScore += 5;
                coinsScoreTXT.text = coinsScore.ToString();
			} else {
				Debug.Log ("nije Savrseno poklapanje: " + axisxDifference);
                coinsScore += 2;
                coinsScoreTXT.text = coinsScore.ToString();
            }
		} else {
			Debug.Log ("Mesh nije isti");
            coinsScore += 2;
            coinsScoreTXT.text = coinsScore.ToString();
        }
	}

		

	/// <summary>
	/// Uses the same batch rule as CraneSetUp and ReturnBlockSize.
	/// </summary>
	bool CheckForFreez(){
		if ((counter % tezinaIgre) == 0 && counter > 1) {
			return true;
		} else {
			return false;
		}
	}

	void FreezBlocks(){
		int pocetni = 0;
		int conacni = 0;

		pocetni = counter - tezinaIgre;
		conacni = counter;

		// For example, counter 12 with tezinaIgre 6 makes children 6 through 11 static.
		for (int i = pocetni; i < conacni; i++) {
			Container.GetChild (i).GetComponent<BlockSettings> ().ChangeToStaticObject ();
		}
		Crane.GetComponent<moveLeftRight> ().IncreaseSpeed ();
	}

	GameObject ReturnBlockSize(){
		
		// counter is read at drop time, so the larger prefab is used starting with the first drop
		// after a batch completes.
		if ((counter % tezinaIgre) == 0 && counter > 1) {
			blockSize++;
			if (blockSize > (prefabObjekati.Length - 1)) {
				blockSize = prefabObjekati.Length - 1;
			}
		} 





		return prefabObjekati [blockSize];
	}

	bool SetCameraPos(){
		if (counter > 3) {
			return true;
		} else {
			return false;
		}
	}


	/// <summary>
	/// A press stores the name and sets the flag; a release clears it on the stored name.
	/// </summary>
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



	/// <summary>
	/// Casts up to 30 units and returns the hit transform's name, or empty; the callers treat names
	/// containing "Dugme" as buttons.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + (Vector3.forward * 4.71f));
		if (Physics.Raycast (ray,out hit,30f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}

/*
 * Drives a monkey shooting minigame through static flags that other scripts read and set. The
 * first tap starts play, and later taps fire the waiting projectile. Each call to
 * ProveriKojiJeSledeciMetak spawns the next projectile unless the game is over. Each hit, reported
 * through PogodjenMajmun, adds one to both score and coins. If restart is set before the scene
 * loads, play starts without waiting for the first tap.
 */
using UnityEngine;

public class kontrolaMajmuni : MonoBehaviour {
	static public bool krajIgre;
	static public bool restart;
	static public bool pauza;
	static public bool gamePlay;
	static public bool KretanjeMajmuna;
	static public bool zastaniStartStop;
	static public bool animacijaZaKrajIgre;
	static public bool aktivnaBomba;
	static public bool aktivnoSmanjivanje;
	static public int scoreBroj;
	static public int coinsBroj;

	// 0 banana, 1 bomba, 2 banana koja smanjuje majmuna
	public GameObject[] metci;
	public Transform pozicijaMetka;
	public TextMesh scoreTXT;
	GameObject metak;

	// Use this for initialization
	void Start () {
		krajIgre = false;
		pauza = false;
		zastaniStartStop = false;
		animacijaZaKrajIgre = false;
		scoreBroj = 0;
		coinsBroj = 0;
		gamePlay = restart;
		KretanjeMajmuna = restart;
		restart = false;
		scoreTXT.text = scoreBroj.ToString();
		ProveriKojiJeSledeciMetak();
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0) && !krajIgre && !pauza) {
			if (!gamePlay) {
				gamePlay = true;
				KretanjeMajmuna = true;
			} else if (metak != null) {
				metak.GetComponent<KretanjeBanana>().KreciSe(90);
				metak = null;
			}
		}
	}

	public void ProveriKojiJeSledeciMetak(){
		aktivnaBomba = false;
		aktivnoSmanjivanje = false;
		if (krajIgre) {
			animacijaZaKrajIgre = true;
			return;
		}
		int tip = 0;
		int broj = Random.Range(0, 10);
		// Bombs and shrinking bananas appear only once the score reaches 3. From then on each has
		// a 1 in 10 chance (broj 0 or 1 out of 0 to 9); otherwise a plain banana is spawned.
		if (scoreBroj > 2 && broj == 0) {
			aktivnaBomba = true;
			tip = 1;
		} else if (scoreBroj > 2 && broj == 1) {
			aktivnoSmanjivanje = true;
			tip = 2;
		}
		metak = Instantiate(metci[tip], pozicijaMetka.position, Quaternion.identity);
	}

	public void PogodjenMajmun(string arg){
		if (aktivnaBomba) {
			GameObject.Find(arg).GetComponent<kretanjeMajmunaDole>().PodesiSkinBombu();
		}
		scoreBroj++;
		coinsBroj++;
		scoreTXT.text = scoreBroj.ToString();
	}

	public void SmanjiMajmuna(string arg){
		GameObject.Find(arg).GetComponent<kretanjeMajmunaDole>().PodesiBrzinuDole("smanji");
	}

	public void PogodjenaGranicaBombom(){
		aktivnaBomba = false;
	}
}

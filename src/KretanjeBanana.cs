/*
 * Moves a thrown banana and handles its first trigger contact. KreciSe sets a direction angle and
 * starts motion. On a border or a monkey, it reports to the kontrolaMajmuni found on "GamePlay"
 * and may switch screens through the kontrolaEkrana on "EkraniMajmuni". It then asks for the next
 * projectile and destroys itself.
 */
using UnityEngine;

public class KretanjeBanana : MonoBehaviour {
	/// <summary>
	/// Start overwrites this with 8, which is the speed actually used.
	/// </summary>
	float Speed = 10f;
	bool kreni;
	float ugao;
	kontrolaEkrana upaliEkran;
	kontrolaMajmuni glavnaKontrola;
	int brojPogodjenih;

	// Use this for initialization
	void Start () {
		// Both references are found by object name at start; the trigger handler depends on them
		// being present.
		if (GameObject.Find("EkraniMajmuni") != null) {
			upaliEkran = GameObject.Find("EkraniMajmuni").GetComponent<kontrolaEkrana>();
		}
		
		if (GameObject.Find("GamePlay") != null) {
			glavnaKontrola = GameObject.Find("GamePlay").GetComponent<kontrolaMajmuni>();
		}

		Speed = 8;

	}
	
	/// <summary>
	/// The angle is in degrees from +X toward +Y: 0 moves along local right and 90 straight up.
	/// </summary>
	public void KreciSe(float arg){
		ugao = arg;
		kreni = true;
	}
	
	// Update is called once per frame
	void FixedUpdate () {	
		if(kreni){
			// Translate defaults to local space, so the direction follows the object's rotation.
			// At speed 8 and 45°, each axis gets about 5.66 units per second.
			transform.Translate(Vector3.right * Speed  * Mathf.Cos(Mathf.Deg2Rad * ugao) * Time.deltaTime);
			transform.Translate(Vector3.up * Speed  * Mathf.Sin(Mathf.Deg2Rad * ugao) * Time.deltaTime);
		}
	}
	
	void OnTriggerEnter2D(Collider2D collider) {
		// Any trigger stops the motion, but only the two named cases below report and destroy the
		// banana.
		kreni = false;
		// At a border without an active bomb, it counts as a miss and screen 1 is shown; with a
		// bomb, the controller is told the border was hit.
		if(collider.gameObject.name.Contains("Granica")){
			if(!kontrolaMajmuni.aktivnaBomba){
				PromasenMajmun();
				UpaliEkran(1);
			} else {
				glavnaKontrola.PogodjenaGranicaBombom();
			}
			glavnaKontrola.ProveriKojiJeSledeciMetak();
			Destroy(gameObject);
		} 
		else if (collider.gameObject.name.Contains("MajmunGore") || collider.gameObject.name.Contains("MajmunDole")){
			brojPogodjenih++;
			// For a monkey hit, bomb mode also shows screen 1, shrink mode shrinks the monkey
			// instead of scoring a hit, and otherwise it is a normal hit.
			if(kontrolaMajmuni.aktivnaBomba){
				PogodjenMajmun(collider.gameObject.name);
				UpaliEkran(1);
			} else if(kontrolaMajmuni.aktivnoSmanjivanje){
				SmanjiMajmuna(collider.gameObject.name);
			} else{
				PogodjenMajmun(collider.gameObject.name);
			}
			glavnaKontrola.ProveriKojiJeSledeciMetak();
			Destroy(gameObject);
		}
	}
		
	void SmanjiMajmuna(string arg){
		glavnaKontrola.SmanjiMajmuna(arg);
	}
	
	void PogodjenMajmun(string arg){
		glavnaKontrola.PogodjenMajmun(arg);
	}
		
	void PromasenMajmun(){
	}
	
	void UpaliEkran(int arg){
		upaliEkran.UpaliNoviEkran(arg);
	}
}

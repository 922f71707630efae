/*
 * Moves one monkey back and forth horizontally, bouncing between the left and right border
 * triggers at a fixed height. Movement depends on static flags in kontrolaMajmuni. Speed is the
 * shared brzinaMajmunaDole times a per-instance correction factor. Other code can shrink the
 * collider (which raises the factor), stop and resume movement, or start fading in the bomb
 * sprite. Instances with DrugaVarijanta set ignore shrink and stop requests.
 */
using UnityEngine;

public class kretanjeMajmunaDole : MonoBehaviour {
    public GameObject majmun;
    public bool desno = true;
    public bool levo;
    public bool DrugaVarijanta;
    /// <summary>
    /// Static and shared by every instance, so changing it changes the speed of all these monkeys.
    /// </summary>
    static public float brzinaMajmunaDole = 1;
    int smer = 1;
    bool bombaPogodak;
    float alpha = 0;
    public BoxCollider2D kolMajmun;
    public SpriteRenderer bomba;
    /// <summary>
    /// Saved in Awake and reapplied every physics step, which keeps Y fixed and forces Z to 0.
    /// </summary>
    float pozY;
    float korigovanjeBrzine = 1;
    bool stani;
    bool smanjen;
    
    void Awake(){
        pozY = transform.position.y;
    }

    // Use this for initialization
    void Start(){
        bombaPogodak = false;
        alpha = 0;
        bomba.color = new Color (bomba.color.r, bomba.color.g, bomba.color.b, 0);
        // If both flags or neither are set, the direction stays at its default of 1 (rightward).
        if (levo && !desno) {
            smer = -1;
        } else if (desno && !levo) {
            smer = 1;
        }
    }

    // Update is called once per frame
    void FixedUpdate() {

        transform.position = new Vector3(transform.position.x, pozY, 0);
        // Normal movement of majmun needs every flag in the right state plus this instance not
        // stopped.
        if (kontrolaMajmuni.KretanjeMajmuna == true && kontrolaMajmuni.krajIgre == false && kontrolaMajmuni.pauza == false && kontrolaMajmuni.gamePlay == true && stani == false && kontrolaMajmuni.zastaniStartStop == false) {
            majmun.transform.Translate(Vector3.right * smer * brzinaMajmunaDole * korigovanjeBrzine * Time.deltaTime);
        }
        // The end-of-game animation moves at a fixed 6 units per second, ignoring the speed
        // setting and the stop flag.
        if (kontrolaMajmuni.krajIgre == true && kontrolaMajmuni.animacijaZaKrajIgre == true) {
            majmun.transform.Translate(Vector3.right * smer * 6 * Time.deltaTime);
        }
        // Alpha rises by elapsed time and is capped at 1, so the bomb fades in over one second,
        // e.g. 50 steps of 0.02 s.
        if (bombaPogodak == true) {
			alpha += Time.deltaTime;
			if(alpha > 1){				
				alpha = 1;
			}
			bomba.color = new Color (bomba.color.r, bomba.color.g, bomba.color.b, alpha);
		}
    }

	/// <summary>
	/// "smanji" shrinks the collider to 0.9x0.35 at offset -0.52 and sets the speed factor to about
	/// 1.159; any other string restores 1.6x0.64, offset 0.32 and factor 1.
	/// </summary>
	public void PodesiBrzinuDole(string arg){
        if (!DrugaVarijanta)
        {
            if (arg == "smanji")
            {
                kolMajmun.size = new Vector2(0.9f, 0.35f);
                kolMajmun.offset = new Vector2(0, -0.52f);
                korigovanjeBrzine = 1.1590909f;
                smanjen = true;

            }
            else
            {
                kolMajmun.size = new Vector2(1.6f, 0.64f);
                kolMajmun.offset = new Vector2(0, 0.32f);
                korigovanjeBrzine = 1;
                smanjen = false;
            }
        }
	}
	
	public void Stopiraj(){
        if (!DrugaVarijanta)
        {
            stani = true;
        }
	}
	
	public void NastaviKretnju(){
        if (!DrugaVarijanta)
        {
            stani = false;
        }
	}
	
	/// <summary>
	/// The left border sends the monkey right and the right border sends it left; the shrink speed
	/// factor is reapplied while shrunk.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider) {
        if (collider.gameObject.name.Contains("KolGranicaLevo"))
        {
            smer = 1;
            if (smanjen == true)
            {
                korigovanjeBrzine = 1.1590909f;
            }

        }
        else if (collider.gameObject.name.Contains("KolGranicaDesno"))
        {
            smer = -1;

            if (smanjen == true)
            {
                korigovanjeBrzine = 1.1590909f;
            }

        }
	}
	
	/// <summary>
	/// Starts the fade; only Start resets alpha and the flag.
	/// </summary>
	public void PodesiSkinBombu(){
		
		bombaPogodak = true;
	}
}

/*
 * Runs a pause menu whose buttons are colliders hit by a ray from the HUD camera. A button acts
 * only when the press and the release land on the same object. A press sets that button's Animator
 * flag and the release clears it. The actions reload the scene, show the loader, resume, switch to
 * the tutorial view or toggle sound. Disabling the menu tells the current scene's holder to leave
 * pause.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

    public AudioSource KlikZvuk;

	/// <summary>
	/// Name of the object under the pointer at press time, or empty if the press hit nothing; the
	/// release hit is compared against it.
	/// </summary>
	string rez;
	public GameObject HUD;

    public Camera HUDCamera;
    
    public GameObject sveMaster;
    public GameObject sveMasterTut;
    public GameObject loader;
    public AudioSource mraz;

    /// <summary>
    /// Button name stored at press time, so the release animation targets the same object.
    /// </summary>
    string pom = string.Empty;

	// Use this for initialization
	void Start () {
		
	}

    void OnEnable(){
        if (mraz != null) {
            mraz.Play ();
        }
    }

    /// <summary>
    /// Resume deactivates this object, which lands here; only the two named scenes get an unpause
    /// message.
    /// </summary>
    void OnDisable(){
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "8.TapTheColor") {
			GameObject.Find ("HolderTapTheColor").SendMessage ("Odpauziraj");
		}
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "10.Tower") {
			GameObject.Find ("TowerHolder").SendMessage ("PaliGasiPauzu", false);
		}
    }
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Escape here only dismisses the ad overlay; it does not close the menu.
			if (Constants.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
		}

		if (Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct (Input.mousePosition);
			if (rez != string.Empty) {
				AnimacijaDugmeta (rez, 0);
			} 
		} else if (Input.GetMouseButtonUp(0))
		{
            if (rez != string.Empty) {
                string temporary = RaycastFunct(Input.mousePosition);
                // Dragging off a button before release cancels the click, because the two hit
                // names then differ.
                if (rez == temporary) {
                    if (temporary == "RestartDugme") {
                        KlikZvuk.Play();

                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (temporary == "ExitDugme") {
                        KlikZvuk.Play();
                        Time.timeScale = 1f;
                        loader.SetActive(true);
                    }
                    else if (temporary == "ResumeDugme") {
                        KlikZvuk.Play();
                      
						Time.timeScale = 1f;
                        HUD.SetActive(true);
                        // Deactivating triggers OnDisable, which resumes the scene's holder.
                        gameObject.SetActive(false);
                    }
					else if (temporary == "ResumeDugme1") {
						KlikZvuk.Play();
						Time.timeScale = 1f;
						HUD.SetActive(true);
						gameObject.SetActive(false);
					}
                    else if (temporary == "HowToDugme") {
                        KlikZvuk.Play();
                        if (sveMasterTut != null) {
                            sveMasterTut.SetActive(true);
                        }
                        if (sveMaster != null) {
                            sveMaster.SetActive(false);
                        }
                    }
                    else if (temporary == "SoundOnOffDugme") {
                        if (MiniGamesSoundButton.soundButtonInstance != null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null) {
                            MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
                        }
                        KlikZvuk.Play();
                    }
                }
            }
            // Runs even when the press missed; in release mode AnimacijaDugmeta ignores its
            // argument and uses the name stored at the last press.
            AnimacijaDugmeta(rez, 1);
		}
	}


    /// <summary>
    /// on == 0 stores the name and presses the button; any other value releases the stored name.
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


	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
        // Hits are limited to 30 units; the result is the hit transform's name or an empty string.
        Ray ray = HUDCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        if (Physics.Raycast (ray,out hit,30f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}

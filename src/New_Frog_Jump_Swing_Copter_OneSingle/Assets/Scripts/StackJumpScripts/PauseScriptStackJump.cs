/*
 * Runs the stack-jump pause menu. While the menu is enabled, time is frozen by setting
 * Time.timeScale to 0, and disabling it sets the scale back to 1. Update still runs and reads
 * input while time is frozen, so Escape and button clicks keep working. A click needs a press and
 * release on the same 3D-collider object. Restart, exit and both resume buttons set the time scale
 * back to 1 before acting.
 */
using UnityEngine;

public class PauseScriptStackJump : MonoBehaviour {

	public AudioSource KlikZvuk;


	private string rez;

	public GameObject loader;
	public Camera HudCamera;

	string pom = string.Empty;

	// Use this for initialization
	void Start () {
	
	}



	void OnEnable()
	{
		// Time.timeScale is global, so every time-scaled movement stops, including block movement.
		Time.timeScale = 0;
	}

	void OnDisable()
	{
		Time.timeScale = 1;
	}



	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (!Constants.Chartboost) {
				// Escape closes the pause through KontrolaBlokova, which presumably disables this
				// menu and with it sets time back to 1.
				KontrolaBlokova._instanca.PaliGasiPauzu (false);
				
			} else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
		}



		if (Input.GetMouseButtonDown (0)) {


			

			rez = RaycastFunct (Input.mousePosition);
			// Logs every press, including empty hits.
			Debug.Log("KLIK NA " + rez);
			if(rez != "")
			{
				AnimacijaDugmeta(rez,0);
			}


		} else if (Input.GetMouseButtonUp (0)) {



			if(rez != "")
			{
				string rez2 = RaycastFunct (Input.mousePosition);

				// The action fires only if the release lands on the object that was pressed.
				if(rez == rez2)
				{
					if (rez2 == "RestartDugme")
					{
						KlikZvuk.Play();
						// The time scale survives a scene reload, so it is set back to 1 before
						// reloading to keep the new scene from starting frozen.
						Time.timeScale = 1;
						Application.LoadLevel (Application.loadedLevel);
					}
					else if(rez2 == "ExitDugme")
					{
						KlikZvuk.Play();
						Time.timeScale = 1;
						loader.SetActive(true);
					}
					else if(rez2 == "ResumeDugme"){
						KlikZvuk.Play();
						Time.timeScale = 1;
						// ResumeDugme and ResumeDugme1 both resume play.
						KontrolaBlokova._instanca.PaliGasiPauzu(false);
					}
					else if(rez2 == "ResumeDugme1"){
						KlikZvuk.Play();
						Time.timeScale = 1;
						KontrolaBlokova._instanca.PaliGasiPauzu(false);
					}
					else if(rez2 == "SoundOnOffDugme"){

						// The sound toggle runs only when the shared sound-button instance and its
						// component exist.
						if(MiniGamesSoundButton.soundButtonInstance != null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null)
						{
							MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
						}


						KlikZvuk.Play();
					}
					else if (rez2 == "emmaDugme")
					{
						// The four store buttons open a store page for one promoted app each.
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
				}
			}
			

			// Every release resets the pressed animation of the button stored at press time.
			AnimacijaDugmeta(rez,1);
		}
		
	}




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
	
	
	/// <summary>
	/// Same ray test as on the end screen, but through the HUD camera: up to 30 units, returning
	/// the hit name or an empty string.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		
		RaycastHit hitFarther;
		Ray rayFarther = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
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

/*
 * Drives the pause menu of the line-drawing mini game. While enabled, it stops the shared
 * NoviTajmer countdown, and it turns the countdown back on when disabled, so any exit that
 * deactivates this object also resumes the timer. Buttons are found by a raycast from HUDCamera.
 * Restart and exit reset the round's static counters and time scale before leaving; resume
 * restores the HUD and hides the menu; the sound button toggles the shared sound setting.
 */
using UnityEngine;

public class PauseDrawLines : MonoBehaviour
{

    public AudioSource KlikZvuk;
    string rez;
    public GameObject HUD;
    public Camera HUDCamera;
    public GameObject loader;
    public UIEvents eventsSkripta;

    string pom = string.Empty;

    /// <summary>
    /// Keeps the countdown stopped for as long as the menu is active.
    /// </summary>
    void OnEnable()
    {
        NoviTajmer.tajmerUpaljen = false;
    }
    /// <summary>
    /// Turns the countdown back on whenever the menu is disabled; NoviTajmer.Start reads this flag
    /// to choose between a full bar and a restored one.
    /// </summary>
    void OnDisable()
    {
        NoviTajmer.tajmerUpaljen = true;
    }

    void Update()
    {
        // The back key resumes the same way the resume buttons do, unless the Constants overlay
        // flag is set. In that case it only asks Komunikacija to close the overlay.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!Constants.Chartboost)
            {
                // Every way out of this menu sets the time scale back to 1.
                Time.timeScale = 1f;
                HUD.SetActive(true);
                eventsSkripta.ResumeGameButtonEvent();
                gameObject.SetActive(false);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
        }

        // A click needs press and release on the same object name, as on the end screen.
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != string.Empty)
            {
                AnimacijaDugmeta(rez, 0);
            }
        }

        else if (Input.GetMouseButtonUp(0))
        {
            if (rez != string.Empty)
            {
                string rez2 = RaycastFunct(Input.mousePosition);
                if (rez == rez2)
                {
                    if (rez2 == "RestartDugme")
                    {
                        KlikZvuk.Play();
                        Time.timeScale = 1f;
                        // Resets the timer to 13 and the round counters, refreshes the HUD labels,
                        // then reloads the current scene.
                        NoviTajmer.sekundeDoKraja = 13;
                        SelectLevelManualy.partijaPoRedu = 0;
                        SelectLevelManualy.brojOsvojenihPoena = 0;
                        SelectLevelManualy.brojOsvojenihNovcica = 0;


                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiNovcice();
                        }
                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiPoene();
                        }

                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (rez2 == "ExitDugme")
                    {

                        // Same reset as restart, but this button leaves through the loader object
                        // instead of reloading.
                        KlikZvuk.Play();
                        Time.timeScale = 1f;
                        NoviTajmer.sekundeDoKraja = 13;
                        SelectLevelManualy.partijaPoRedu = 0;
                        SelectLevelManualy.brojOsvojenihPoena = 0;
                        SelectLevelManualy.brojOsvojenihNovcica = 0;


                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiNovcice();
                        }
                        if (GameObject.Find("HUD") != null)
                        {
                            GameObject.Find("HUD").GetComponent<HudKontrola>().PodesiPoene();
                        }

                        loader.SetActive(true);
                    }
                    else if (rez2 == "ResumeDugme")
                    {

                        // ResumeDugme and ResumeDugme1 run the same steps. Deactivating this
                        // object last triggers OnDisable, which restarts the countdown.
                        KlikZvuk.Play();
                        Time.timeScale = 1f;
                        HUD.SetActive(true);
                        eventsSkripta.ResumeGameButtonEvent();
                        gameObject.SetActive(false);
                    }
                    else if (rez2 == "ResumeDugme1")
                    {

                        KlikZvuk.Play();
                        Time.timeScale = 1f;
                        HUD.SetActive(true);
                        eventsSkripta.ResumeGameButtonEvent();
                        gameObject.SetActive(false);

                    }
                    else if (rez2 == "SoundOnOffDugme")
                    {
                        // The sound toggle is called only if the shared instance and its component
                        // both exist; the click sound plays either way.
                        if (MiniGamesSoundButton.soundButtonInstance != null)
                        {
                            if (MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null)
                            {
                                MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
                            }
                        }
                        KlikZvuk.Play();
                    }
                }
            }
            // Clears the pressed state on every release, whether or not the click landed.
            AnimacijaDugmeta(rez, 1);
        }
    }

  

    /// <summary>
    /// With on equal to 0, stores arg and sets the pressed flag on its Animator; otherwise it
    /// clears the flag on the stored name.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }
    /// <summary>
    /// Returns the name of the collider hit within 30 units from HUDCamera, or an empty string on a
    /// miss.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HUDCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}

/*
 * Handles a yes/no prompt at the end of a round. Yes asks Komunikacija to play a reward video; no,
 * or the back key when the Constants overlay flag is not set, swaps this screen for the end
 * screen. Clicks come from a raycast through HudCamera and count only when press and release hit
 * the same object.
 */
using UnityEngine;

public class RevievEkranDrugi : MonoBehaviour
{
    public Camera HudCamera;
    public GameObject krajEkran;

    /// <summary>
    /// Name hit on press; on release it is compared with a fresh raycast.
    /// </summary>
    string rez2dKamera = string.Empty;

    string pom = string.Empty;


    void Start()
    {

    }


    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // While the Constants overlay flag is set, the back key only asks Komunikacija to
            // close the overlay and this screen stays open.
            if (Constants.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                krajEkran.SetActive(true);
                gameObject.SetActive(false);
            }
        }

        if (Input.GetMouseButtonDown(0))
        {

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            // Only names containing Dugme get the press animation, but any matching name on
            // release is passed to KlikNa2DObjekat.
            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }



        }

        else if (Input.GetMouseButtonUp(0))
        {
            string rez2 = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 1);
            }
            // Two empty strings also match, so a press and release that both miss pass an empty
            // name, which KlikNa2DObjekat ignores.
            if (rez2dKamera == rez2)
            {
                KlikNa2DObjekat(rez2);
            }

        }

    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "NoDugme")
        {
            krajEkran.SetActive(true);
            gameObject.SetActive(false);
        }
        else if (imeObjekta == "YesDugme")
        {
            // Sends the video request; this screen stays active and nothing else changes here.
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
            }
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
    /// Returns the name of the collider hit within 30 units from HudCamera, or an empty string on a
    /// miss.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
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

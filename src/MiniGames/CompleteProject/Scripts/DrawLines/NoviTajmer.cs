/*
 * Counts down the round time, shrinks the green loader bar, then ends the round by hiding the HUD
 * and showing either the revive screen or the end screen. The seconds left, the running flag and
 * the per-second bar step are static, so they survive a scene reload and are shared with the pause
 * and end screens, which reset or toggle them. The countdown starts only after the first tap hides
 * the start object.
 */
using UnityEngine;

public class NoviTajmer : MonoBehaviour
{
    public static float sekundeDoKraja = 13f;
    public static bool tajmerUpaljen;
    public static float korakLoadera;
    public GameObject pocetniObjekat;
    bool poginuoJeFinal;
    public GameObject revievEkran;
    public GameObject krajEkran;
    public GameObject hudCeo;
    public AudioSource poginuoZvuk;

    void Start()
    {
        // Adds 2 on every scene start, so after a reset to 13 the round lasts 15 seconds.
        sekundeDoKraja += 2;
        Transform loaderGreen;
        // On a fresh round, the bar is set to full width 11.55 and the step to width divided by
        // seconds, for example 11.55 / 15 = 0.77 per second. Otherwise the bar is rebuilt as the
        // saved step times the seconds left.
        if (!tajmerUpaljen)
        {
            if (GameObject.Find("LoaderSkale") != null)
            {
                loaderGreen = GameObject.Find("LoaderSkale").GetComponent<Transform>();
                loaderGreen.localScale = new Vector3(11.55f, 1f, 1f);
                korakLoadera = loaderGreen.localScale.x / sekundeDoKraja;
            }
        }
        else
        {
            if (GameObject.Find("LoaderSkale") != null)
            {
                loaderGreen = GameObject.Find("LoaderSkale").GetComponent<Transform>();
                float novaVrednost = korakLoadera * sekundeDoKraja;
                loaderGreen.localScale = new Vector3(novaVrednost, 1f, 1);
            }
        }
        if (GameObject.Find("tajmerTXT") != null)
        {
            GameObject.Find("tajmerTXT").GetComponent<TextMesh>().text = Mathf.RoundToInt(sekundeDoKraja).ToString();
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (pocetniObjekat.activeInHierarchy)
            {
                pocetniObjekat.SetActive(false);
                tajmerUpaljen = true;
            }

        }
        if (tajmerUpaljen == true)
        {
            sekundeDoKraja -= Time.deltaTime;

            if (GameObject.Find("LoaderSkale") != null)
            {
                Transform loaderGreen = GameObject.Find("LoaderSkale").GetComponent<Transform>();
                // The step is recomputed from the current width and the time left, so the bar
                // still reaches zero as time runs out. Max keeps the divisor from being zero or
                // negative.
                korakLoadera = loaderGreen.localScale.x / Mathf.Max(sekundeDoKraja, Time.deltaTime);
            }
            if (sekundeDoKraja < 0)
            {
                // poginuoJeFinal makes the round end only once; later frames return here before
                // touching the bar.
                if (poginuoJeFinal)
                {
                    return;
                }
                else
                {
                    poginuoJeFinal = true;
                    sekundeDoKraja = 0;
                    KrajIgre();

                    
                }
            }

            if (GameObject.Find("LoaderSkale") != null)
            {

                Transform loaderGreen = GameObject.Find("LoaderSkale").GetComponent<Transform>();
                float poc = loaderGreen.localScale.x;
                float cilj = loaderGreen.localScale.x - korakLoadera;
                // Lerp by deltaTime removes step times deltaTime: for example, width 11.55, step
                // 0.77 and 0.02 s give 11.5346.
                float povratnaVrednost = Mathf.Lerp(poc, cilj, Time.deltaTime);
                loaderGreen.localScale = new Vector3(povratnaVrednost, 1f, 1);

                if (GameObject.Find("tajmerTXT") != null)
                {
                    GameObject.Find("tajmerTXT").GetComponent<TextMesh>().text = Mathf.RoundToInt(sekundeDoKraja).ToString();
                }
            }

        }
    }

    /// <summary>
    /// Brings the HUD back only if KrajIgre has stored it.
    /// </summary>
    void OnDisable()
    {
        if (hudCeo != null)
        {
            hudCeo.SetActive(true);
        }
    }
    void KrajIgre()
    {
        GameManager.isRunning = false;
        hudCeo = HudKontrola.hudKontrola.gameObject;
        hudCeo.SetActive(false);

        // The revive screen appears only when video ads are available and at least 10 coins were
        // won this round; otherwise the end screen is shown.
        if (Constants.imaVideoReklame && SelectLevelManualy.brojOsvojenihNovcica >= 10)
        {
            poginuoZvuk.Play();
            revievEkran.SetActive(true);
        }
        else
        {
            poginuoZvuk.Play();
            krajEkran.SetActive(true);
        }

    }
}

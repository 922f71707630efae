/*
 * Runs the end-of-round screen of the line-drawing mini game. When enabled, it shows either the
 * native ad panel or a single cross-promotion tile, and doubles the round's coins if a reward
 * video was watched. It then stores the high score and adds the coins to the saved total in
 * PlayerPrefs, and reports the round to the Komunikacija object and the mission controller.
 * Per-round values live in static fields of SelectLevelManualy and NoviTajmer; the restart, quit
 * and menu buttons reset them before reloading the scene or showing the loader. Buttons are found
 * by a physics raycast from smashCamera, and a click acts only when press and release hit the same
 * object name.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;


public class KrajIgriceDrawLines : MonoBehaviour
{
   
    public Camera smashCamera;

    public AudioSource KlikZvuk;
    public AudioSource pozadinskiZvuk;
    /// <summary>
    /// Name of the object hit on mouse press; the release raycast is compared against it, so a
    /// click counts only if both land on the same button.
    /// </summary>
    string rez;
    /// <summary>
    /// Passed unchanged to OtvoriLeaderBoard when the leaderboard button is clicked.
    /// </summary>
    public int KojaIgrica;
    public GameObject loader;

    public Text brojCoina;
    public Text score;
    public Text highScore;

    [Header("NativeAd")]
    public RectTransform panelTransform;
    public GameObject nativeAdCeo;
    public Text callToActionTXT;
    public Text titleTXT;
    public Text descriptionTXT;
    public Image ikonica;
    [Header("CrossPromo")]
    public GameObject crossPromoCeo;
    public GameObject[] games;
    public GameObject topCanvas;
    /// <summary>
    /// Button name remembered by AnimacijaDugmeta on press, so the release clears the pressed flag
    /// on that same Animator.
    /// </summary>
    string pom = string.Empty;

    /// <summary>
    /// Fills the ad texts from Constants and, if a logo file exists at the stored path, decodes its
    /// bytes into a texture. LoadImage replaces the 128x128 starting size with the image's own
    /// size, so the sprite rect reads texture.width and height after loading. Without the file, the
    /// icon keeps whatever sprite it already had.
    /// </summary>
    void SetNativeAd()
    {
        titleTXT.text = Constants.adtitleMiniGames;
        callToActionTXT.text = Constants.adCalltoActionMiniGames;
        descriptionTXT.text = Constants.adDescriptionMiniGames;
        byte[] slika;
        string putanjaDoLogoa = Constants.putanjaDoLogoaMiniGames;
        if (File.Exists(putanjaDoLogoa))
        {
            slika = File.ReadAllBytes(putanjaDoLogoa);
            Texture2D texture = new Texture2D(128, 128);
            texture.LoadImage(slika);
            ikonica.sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }
        nativeAdCeo.SetActive(true);
    }

    /// <summary>
    /// True only when the ad flag is set and all three texts are non-empty; a single empty text
    /// sends OnEnable to cross-promotion instead.
    /// </summary>
    bool ProveriDaLiImaNativeAd()
    {
        if (Constants.imaNativeAdMiniGames && !string.IsNullOrEmpty(Constants.adtitleMiniGames) &&
            !string.IsNullOrEmpty(Constants.adCalltoActionMiniGames) && !string.IsNullOrEmpty(Constants.adDescriptionMiniGames))
            return true;
        return false;
    }

    void OnEnable()
    {
        // Everything optional is hidden first, so each enable ends with at most one of the native
        // ad or one promo tile visible.
        topCanvas.SetActive(false);
        for (int i = 0; i < games.Length; i++)
        {
            games[i].SetActive(false);
        }
        crossPromoCeo.SetActive(false);
        nativeAdCeo.SetActive(false);
        // The native ad is skipped as soon as a BlokirajReklame key exists in PlayerPrefs,
        // whatever value it holds.
        if (ProveriDaLiImaNativeAd() && !PlayerPrefs.HasKey("BlokirajReklame"))
        {
            SetNativeAd();
        }
        else
        {
            // The first app in this fixed order that is not installed gets its tile, so games must
            // hold at least four entries in the same order as these checks.
            if (!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Emma))
            {
                games[0].SetActive(true);
                crossPromoCeo.SetActive(true);
            }
            else if (!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Masha))
            {
                games[1].SetActive(true);
                crossPromoCeo.SetActive(true);

            }
            else if (!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.Oscar))
            {
                games[2].SetActive(true);
                crossPromoCeo.SetActive(true);
            }
            else if (!CheckExternalApps._instance.ifAppInstalled(CheckExternalApps.appList.LadyDog))
            {
                games[3].SetActive(true);
                crossPromoCeo.SetActive(true);
            }
            else
            {
                // With every app installed, nothing is promoted and the panel offsets are set to
                // the same values SkloniNativeAdStackJump uses.
                crossPromoCeo.SetActive(false);
                panelTransform.offsetMax = new Vector2(panelTransform.offsetMax.x, -591.7f);
                panelTransform.offsetMin = new Vector2(panelTransform.offsetMin.x, 653.8f);
            }
        }

        if (pozadinskiZvuk != null)
        {
            pozadinskiZvuk.Stop();
        }
        // Reward-video bonus: for example, 12 coins become 24. The flag is cleared so a later
        // enable does not double the coins again.
        if (SelectLevelManualy.odgledaoVideoDrawLines)
        {
            SelectLevelManualy.brojOsvojenihNovcica *= 2;
            SelectLevelManualy.odgledaoVideoDrawLines = false;
        }
        brojCoina.text = "+ " + SelectLevelManualy.brojOsvojenihNovcica.ToString();
        score.text = SelectLevelManualy.brojOsvojenihPoena.ToString();
       
        // Only a higher score overwrites the stored best. The label then reads the stored value
        // back, which also covers the first-run default of 0.
        if (PlayerPrefs.GetInt("scoreDrawLines", 0) < SelectLevelManualy.brojOsvojenihPoena)
        {
            PlayerPrefs.SetInt("scoreDrawLines", SelectLevelManualy.brojOsvojenihPoena);
        }
        highScore.text = PlayerPrefs.GetInt("scoreDrawLines", 0).ToString();


        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ScoreZaDrawLines", SelectLevelManualy.brojOsvojenihPoena);
        }

        // Runs on each enable: for example, a saved total of 100 plus 24 coins won stores 124.
        int skupljenoImamKoina = PlayerPrefs.GetInt("brojKoina");
        int dodajNoveKoine = skupljenoImamKoina + SelectLevelManualy.brojOsvojenihNovcica;
        PlayerPrefs.SetInt("brojKoina", dodajNoveKoine);


        Constants.odigraoMiniIgricu = true;
        // RevievEkranPrvi reads this counter; its parity chooses between the missing-bonus screen
        // and the end screen.
        Constants.brojacPartijaMiniGames++;
        if (MissionsMainController.missionControl != null)
        {
            // Each of the three play-count missions gets one step of progress per finished round.
            MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission20_Play_the_game_Draw_lines_5_times, 1, 0);
            MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission24_Play_the_game_Draw_lines_10_times, 1, 0);
            MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission34_Earn_coins_and_get_your_pet_something_nice_Play_the_game_Draw_lines_15_times, 1, 0);

        }
    }
    void OnDisable()
    {
        // Clears the block controller's coin tally when this screen closes;
        // KontrolaBlokova._instanca must exist at that point.
        KontrolaBlokova._instanca.coinsScore = 0;
    }

    /// <summary>
    /// Runs once per object lifetime, unlike OnEnable: it stops the music again and sends the
    /// endgame event name to Komunikacija for logging.
    /// </summary>
    void Start()
    {
        if (pozadinskiZvuk != null)
        {
            pozadinskiZvuk.Stop();
        }
        Constants.odigraoMiniIgricu = true;
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "minigame_drawlines_endgame");
        }
        // Clears the pustenVideoMiniIgre flag so it does not carry over into the next round.
        if (Constants.pustenVideoMiniIgre)
        {
            Constants.pustenVideoMiniIgre = false;
            return;
        }
    }

    /// <summary>
    /// Asks Komunikacija for an interstitial tagged drawlines; does nothing if that object is not
    /// in the scene.
    /// </summary>
    void PustiReklame()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("PrikaziInterstitalReklamu", "drawlines");
        }
    }

    void Update()
    {
        // The back key opens the loader. While the Constants overlay flag is set, it only asks
        // Komunikacija to close that overlay instead.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!Constants.Chartboost)
            {
                
                loader.SetActive(true);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
        }

        // Press and release arrive in different frames. The press animates the hit button, and the
        // release acts only if a new raycast hits the same name.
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
                    if (rez2 == "LeaderboardDugme")
                    {
                        KlikZvuk.Play();
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
                        }
                       
                    }
                    else if (rez2 == "RestartDugme")
                    {
                        // Resets the timer to 13 seconds (NoviTajmer.Start adds 2 to this), zeroes
                        // the round counters and refreshes the HUD labels, then reloads the
                        // current scene.
                        PustiReklame();
                        KlikZvuk.Play();
                        NoviTajmer.sekundeDoKraja = 13;
                        SelectLevelManualy.partijaPoRedu = 0;
                        SelectLevelManualy.brojOsvojenihPoena = 0;
                        SelectLevelManualy.brojOsvojenihNovcica = 0;
                        // With the timer off, NoviTajmer.Start takes its fresh-round branch and
                        // sets the loader bar back to full width.
                        NoviTajmer.tajmerUpaljen = false; 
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
                    else if (rez2 == "QuitDugme")
                    {
                        
                        // Same reset and scene reload as the restart button.
                        PustiReklame();
                        KlikZvuk.Play();
                       
                        NoviTajmer.sekundeDoKraja = 13;
                        SelectLevelManualy.partijaPoRedu = 0;
                        SelectLevelManualy.brojOsvojenihPoena = 0;
                        SelectLevelManualy.brojOsvojenihNovcica = 0;
                        NoviTajmer.tajmerUpaljen = false;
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
                    else if (rez2 == "ReturnToMenuButton")
                    {
                       
                        PustiReklame();
                        KlikZvuk.Play();
                       
                        NoviTajmer.sekundeDoKraja = 13;
                        SelectLevelManualy.partijaPoRedu = 0;
                        SelectLevelManualy.brojOsvojenihPoena = 0;
                        SelectLevelManualy.brojOsvojenihNovcica = 0;
                        // Same counter reset, but this button leaves through the loader object
                        // instead of reloading the scene.
                        NoviTajmer.tajmerUpaljen = false;
                       
                       
                        loader.SetActive(true);
                    }
                    else if (rez2 == "DoubleCoinsDugme")
                    {
                        KlikZvuk.Play();
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            // The purchase is requested through Komunikacija; nothing in this
                            // script changes on the click.
                            GameObject.Find("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins");
                        }
                        
                    }
                    else if (rez2 == "emmaDugme")
                    {
                        // Each promo tile opens its app's store page.
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mycatemma.virtualpet");
                    }
                    else if (rez2 == "oscarDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.oscarthecat.myvirtualpet");
                    }
                    else if (rez2 == "mashaDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mashathedog.myvirtualpet");
                    }
                    else if (rez2 == "ladyDogDugme")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mytalkingladydog.virtualpet");
                    }
                    else if (rez2 == "nativeAdDugme")
                    {
                        // Hides the ad panel before passing the click on to Komunikacija.
                        SkloniNativeAdStackJump();
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAdMiniGames();
                        }
                    }
                    else if (rez2 == "adchoiceDugme")
                    {
                        Application.OpenURL(Constants.adAdChoiceUrlMiniGames);
                    }
                }
            }
            // Runs on every release, hit or miss, to clear the pressed state set at press time.
            AnimacijaDugmeta(rez, 1);
        }
    }
    /// <summary>
    /// Hides the native ad and moves the panel to the same offsets used when no promo tile is
    /// shown.
    /// </summary>
    public void SkloniNativeAdStackJump()
    {
        Debug.Log("SkloniNativeAdStarJump");
        nativeAdCeo.SetActive(false);
        panelTransform.offsetMax = new Vector2(panelTransform.offsetMax.x, -591.7f);
        panelTransform.offsetMin = new Vector2(panelTransform.offsetMin.x, 653.8f);
    }

    /// <summary>
    /// With on equal to 0, stores the name and sets dugmePritisnuto on its Animator. Any other
    /// value clears the flag on the stored name, so arg is ignored on release. Objects without an
    /// Animator are skipped.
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
    /// Returns the name of the first collider within 30 units along the ray from smashCamera
    /// through the given screen point, or an empty string on a miss. The z offset is added to that
    /// point before it reaches ScreenPointToRay.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = smashCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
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

/*
 * Runs the mini-games list screen, in which each allGames entry is shown as a MiniGameField on the
 * contentContainer child with the same index. Awake binds each entry to its field and gives it a
 * button name that ends in the entry's index, so a raycast hit can be mapped back to the entry.
 * Start and each resume from pause fill the fields as native ad, external app or in-game scene
 * entries. OnEnable redraws native ad entries and renames the games when the stored language has
 * changed. Update raycasts the HUD camera on press and release, animates the pressed object, and
 * calls ClickOn2DObject only when both hits share a name and no slider drag is active. A scene
 * game refused because Constants.umoranJe is set is kept in triedGame until
 * ActivateGameAfterWatchingTheVideo loads it.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Malee;


public class MiniGamesScreenController : MonoBehaviour
{
    /// <summary>
    /// Settings for one list entry. nativeAd is checked first and then external, and an entry with
    /// neither loads the build-index scene whatScene; an xmlNumber of -1 means gameName is shown as
    /// it stands instead of text from the xml parser.
    /// </summary>
    [System.Serializable]
    public class AllGamesSettings
    {
        public string gameName;
        [Header("For External")]
        public bool external;
        public bool nativeAd;
        public string package;
        public string directLinkIOS;
        public string gameLinkIOS;

        [Header("For Internal")]
        public int whatScene;
        public bool quitGame;

        [Header("Fal All")]
        public string iconTextureName;
        public int xmlNumber;

        public MiniGameField field;

    }
    [System.Serializable]
    public class AllGamesSettingsFinal : ReorderableArray<AllGamesSettings> { }
    public Camera hudCamera;
    public Transform[] contentContainer;
    string res2dCamera;
    GameObject res2dCameraAnim;
    /// <summary>
    /// Index of the scene game refused while Constants.umoranJe was set; -1 means nothing is
    /// waiting.
    /// </summary>
    int triedGame = -1;
    private bool pause;
    /// <summary>
    /// Stays false until Start ends, so the first OnEnable, which Unity runs before Start, skips
    /// the native ad refresh and the language check, since Start fills the fields itself.
    /// </summary>
    private bool refreshNativeAd;


    /// <summary>
    /// Language last applied to the game names, compared with the stored "jezik" value in OnEnable.
    /// </summary>
    string currentLanguage = string.Empty;

    [Reorderable]
    public AllGamesSettingsFinal allGames;

    public MainSceneManager mainSceneManager;
    public ScreenFlowController screenFlowController;
    public XmlParserKojiVracaText xmlParser;
    Komunikacija kom;

    /// <summary>
    /// True while a drag is in progress; press and release handling in Update use it to avoid
    /// treating a drag as a click.
    /// </summary>
    private bool activeSlider;
    void Awake()
    {
        SoundController.soundController.StopAllSounds();

        // Needs contentContainer to have at least as many children as allGames has entries, and
        // each child must carry a MiniGameField.
        for (int i = 0; i < allGames.Length; i++)
        {
            allGames[i].field = contentContainer[i].GetComponent<MiniGameField>();
        }

        for (int i = 0; i < allGames.Length; i++)
        {
            // ClickOn2DObject reads the index back by skipping the first 15 characters of the hit
            // name, so "MiniGamesButton3" selects entry 3.
            allGames[i].field.SetButtonName("MiniGamesButton" + i.ToString());
        }
    }
    void SetBoxColliderForMiniGamesFields()
    {
        for (int i = 0; i < allGames.Length; i++)
        {
            allGames[i].field.SetBoxColliderWidth();
        }
    }

    void Start()
    {
        SetBoxColliderForMiniGamesFields();
        // Turns on the refresh in OnApplicationPause only once Start has set the fields.
        pause = true;
        // The key is written on the first Start ever, so the Google Play login attempt runs only
        // once per install.
        if (!PlayerPrefs.HasKey("LogujSeJednom"))
        {
            PlayerPrefs.SetString("LogujSeJednom", "sss");
            if (GameObject.Find("GooglePlay") != null)
            {
                GameObject.Find("GooglePlay").GetComponent<GooglePlayScript>().LoggIn(false);
            }
        }

        currentLanguage = PlayerPrefs.GetString("jezik", "Engleski");

        SetFieldNumber();
        
        SetLocalization();
        SetFields();

        refreshNativeAd = true;
    }
    void OnEnable()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
        // While this screen is enabled the flag stays set, which blocks level-up in
        // LevelController.IsLevelUpAllowed.
        Constants.fullScreenActive = true;
        if (refreshNativeAd)
        {
            RefreshNativeAd();
            if(currentLanguage != PlayerPrefs.GetString("jezik", "Engleski"))
            {
                SetLocalization();
                currentLanguage = PlayerPrefs.GetString("jezik", "Engleski");
            }
        }
    }
    void OnDisable()
    {
        Constants.fullScreenActive = false;
    }
    /// <summary>
    /// On return from the background, SetFields runs again so the play or download state shows apps
    /// installed in the meantime.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (pause)
        {
            if (!paused)
            {
                SetFields();
            }
        }
    }

    void Exit()
    {
        screenFlowController.TurnOnPreviousRoom();
        mainSceneManager.TurnOffMopsShadowFix();
    }

    /// <summary>
    /// An ad counts as ready only when the list flag is set and the title, call to action and
    /// description are all non-empty.
    /// </summary>
    bool CheckIfThereIsNative()
    {
        if (Constants.imaNativeAdLista && !string.IsNullOrEmpty(Constants.adtitleLista) && !string.IsNullOrEmpty(Constants.adCalltoActionLista) && !string.IsNullOrEmpty(Constants.adDescriptionLista))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Touches only native ad entries and, unlike SetFields, also turns off the field's
    /// xmlParserUIText component before it writes the ad title.
    /// </summary>
    void RefreshNativeAd()
    {
        for (int i = 0; i < allGames.Length; i++)
        {
            if (allGames[i].nativeAd)
            {
                if (CheckIfThereIsNative() && !PlayerPrefs.HasKey("BlokirajReklame"))
                {
                    allGames[i].field.GetComponent<xmlParserUIText>().enabled = false;
                    allGames[i].field.TurnOnNativeAdButton();
                    allGames[i].field.SetImageForNativeAd(Constants.putanjaDoLogoaLista);
                    allGames[i].field.SetTextForNativeInstall(Constants.adCalltoActionLista);
                    allGames[i].field.SetGameName(Constants.adtitleLista, true);                    
                    allGames[i].field.gameObject.SetActive(true);
                }
                else
                {
                    allGames[i].field.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Native ad entries show the ad or are hidden, and external entries are hidden when quitGame
    /// is set or else get a play or download button. Scene entries always get the play button;
    /// every shown non-ad entry receives its name and icon.
    /// </summary>
    void SetFields()
    {
        for (int i = 0; i < allGames.Length; i++)
        {
            if (allGames[i].nativeAd)
            {
                if (CheckIfThereIsNative() && !PlayerPrefs.HasKey("BlokirajReklame"))
                {
                    allGames[i].field.TurnOnNativeAdButton();
                    allGames[i].field.SetImageForNativeAd(Constants.putanjaDoLogoaLista);
                    allGames[i].field.SetTextForNativeInstall(Constants.adCalltoActionLista);
                    allGames[i].field.SetGameName(Constants.adtitleLista, true);
                    allGames[i].field.gameObject.SetActive(true);
                }
                else
                {
                    allGames[i].field.gameObject.SetActive(false);
                }
            }
            else if (allGames[i].external)
            {
                if (allGames[i].quitGame)
                {
                    allGames[i].field.gameObject.SetActive(false);
                }
                else
                {
                    allGames[i].field.gameObject.SetActive(true);
                    // The install check runs only when a Komunikacija object exists; without it
                    // the entry always shows the download state.
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        if (CheckExternalApps._instance.IsAppInstalled(allGames[i].package))
                        {
                            allGames[i].field.SetPlayDownloadButton(true);
                        }
                        else
                        {
                            allGames[i].field.SetPlayDownloadButton(false);
                        }
                    }
                    else
                    {
                        allGames[i].field.SetPlayDownloadButton(false);
                    }

                    if (allGames[i].xmlNumber != -1)
                    {
                        allGames[i].field.SetGameName(xmlParser.VratiMiTekstInterfejs(allGames[i].xmlNumber), false);
                    }
                    else if (!allGames[i].nativeAd)
                    {
                        allGames[i].field.SetGameName(allGames[i].gameName, false);
                    }

                    allGames[i].field.SetIcon(allGames[i].iconTextureName);
                }
            }
            else
            {
                allGames[i].field.SetPlayDownloadButton(true);

                if (allGames[i].xmlNumber != -1)
                {
                    allGames[i].field.SetGameName(xmlParser.VratiMiTekstInterfejs(allGames[i].xmlNumber), false);
                }
                else if (!allGames[i].nativeAd)
                {
                    allGames[i].field.SetGameName(allGames[i].gameName, false);
                }
                allGames[i].field.SetIcon(allGames[i].iconTextureName);
            }
        }
    }
    /// <summary>
    /// Hides every container slot that has no allGames entry; for example 8 containers and 6 games
    /// hide slots 6 and 7.
    /// </summary>
    void SetFieldNumber()
    {
        for (int i = 0; i < contentContainer.Length; i++)
        {
            if (CheckIfThereIsNative() && !PlayerPrefs.HasKey("BlokirajReklame"))
            {
                if (i >= (allGames.Length))
                {
                    contentContainer[i].gameObject.SetActive(false);
                }
            }
            else
            {
                if (i >= allGames.Length)
                {
                    contentContainer[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Skips native ad entries so their ad title stays in place, and skips entries whose field has
    /// not been bound yet.
    /// </summary>
    void SetLocalization()
    {       
        for(int i = 0; i < allGames.Length; i++)
        {
            if (allGames[i].field != null)
            {
                if (allGames[i].xmlNumber != -1 && !allGames[i].nativeAd)
                {
                    allGames[i].field.SetGameName(xmlParser.VratiMiTekstInterfejs(allGames[i].xmlNumber), false);
                }
                else if (!allGames[i].nativeAd)
                {
                    allGames[i].field.SetGameName(allGames[i].gameName, false);
                }
            }
        }
    }

    /// <summary>
    /// True takes effect at once, but false clears the flag only after 0.2 seconds. Stopping the
    /// coroutine before starting it means only the latest timer runs.
    /// </summary>
    public void ActiveSlider(bool arg)
    {
        if (arg)
        {
            activeSlider = arg;
        }
        else
        {
            StopCoroutine("UnblockClick");
            StartCoroutine("UnblockClick");
        }
    }
    IEnumerator UnblockClick()
    {
        yield return new WaitForSeconds(0.2f);
        activeSlider = false;
    }

    void Update()
    {
        //HANDLING BACK BUTTON
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // While the Chartboost flag is set, Escape sends SkloniChartboost instead of leaving
            // the screen.
            if (Constants.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }

            }
            else
            {
                if (!Constants.dialogActive)
                {
                    Exit();
                }
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            // The press result is kept so the release can be compared with it and the same
            // object's animation can be reset.
            res2dCamera = RaycastFunct2DCamera(Input.mousePosition);
            res2dCameraAnim = RaycastFunct2DCameraAnim(Input.mousePosition);
            // Outside a drag a press animates the object and starts the 0.2 second timer that
            // clears activeSlider.
            if (!activeSlider)
            {
                ButtonAnimation(res2dCameraAnim, 0);
                ActiveSlider(false);
            }


        }
        else if (Input.GetMouseButtonUp(0))
        {
            string pomocna = RaycastFunct2DCamera(Input.mousePosition);
            // A release that ends a drag only resets the button animation and never counts as a
            // click.
            if (activeSlider)
            {
                activeSlider = false;
                ButtonAnimation(res2dCameraAnim, 1);
                return;
            }
            // A click needs press and release on the same name; pressing a button and releasing
            // over empty space gives an empty string, so nothing happens.
            if (res2dCamera == pomocna)
            {
                ClickOn2DObject(pomocna);
            }
            ButtonAnimation(res2dCameraAnim, 1);
        }
    }



    /// <summary>
    /// Ignores every click while the Chartboost flag is set.
    /// </summary>
    void ClickOn2DObject(string objectName)
    {
        if (Constants.Chartboost)
        {
            return;
        }
        if (objectName == "CoinsBalanceShop")
        {
            SoundController.soundController.PlayInterfaceSound(8);
            Constants.upaliShopIzListeMiniIgrica = true;
            screenFlowController.TurnOnCoinsShop();
        }
        else if (objectName == "DiamondsBalanceShop")
        {
            SoundController.soundController.PlayInterfaceSound(8);
            Constants.upaliShopIzListeMiniIgrica = true;
            screenFlowController.TurnOnDiamondsShop();
        }
        else if (objectName == "AdChoiceButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            Application.OpenURL(Constants.adAdChoiceUrlLista);
        }
        else if (objectName.Contains("MiniGames"))
        {
            SoundController.soundController.PlayInterfaceSound(0);
            // Throws if the rest of the name is not an integer, so any object whose name contains
            // "MiniGames" must follow the button naming from Awake.
            int number = int.Parse(objectName.Substring(15));

            if (!allGames[number].external && !allGames[number].nativeAd)
            {
                Debug.Log("Opening the mini game: " + allGames[number].whatScene);

                // A refused game is kept in triedGame and the tired dialog opens;
                // ActivateGameAfterWatchingTheVideo can later load it.
                if (!Constants.umoranJe)
                {
                    Constants.vremePaljenjaMiniIgrice = Time.time;
                    Constants.izMiniIgrica = true;
                    //pocela sesija za minigames
                    Constants.odigraoMiniIgricu = true;
                    Constants.igraoMiniIgruUOvojSesiji = true;
                    if (kom != null)
                    {
                        string pom;
                        if (allGames[number].xmlNumber != -1)
                        {
                            pom = xmlParser.VratiMiTekstInterfejs(allGames[number].xmlNumber);
                        }
                        else
                        {
                            pom = allGames[number].gameName;
                        }
                        kom.LogujFlurryDogadjaj("minigames_" + allGames[number].gameName + "_start");
                    }
                    SceneManager.LoadScene(allGames[number].whatScene);
                }
                else
                {
                    triedGame = number;
                    screenFlowController.TurnOnToTiredDialog();
                }
            }
            else if (allGames[number].nativeAd)
            {
                // The ad field is hidden before the ad opens, and it stays hidden until
                // RefreshNativeAd or SetFields runs again.
                allGames[number].field.gameObject.SetActive(false);
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAdLista();
                }
            }
            else
            {
                OpenExternalGame(allGames[number].package, allGames[number].gameLinkIOS, allGames[number].directLinkIOS);
            }
        }
        else if (objectName == "BackButton")
        {
            SoundController.soundController.PlayInterfaceSound(0);
            mainSceneManager.FoodBowlsController("2D");
            Exit();
        }
    }

    /// <summary>
    /// Starts the same session flags and start event as a direct click, then clears triedGame so a
    /// later call does nothing.
    /// </summary>
    public void ActivateGameAfterWatchingTheVideo()
    {
        if (triedGame != -1)
        {
            Constants.vremePaljenjaMiniIgrice = Time.time;
            Constants.izMiniIgrica = true;
            //pocela sesija za minigames
            Constants.odigraoMiniIgricu = true;
            Constants.igraoMiniIgruUOvojSesiji = true;
            if (kom != null)
            {
                string pom = allGames[triedGame].gameName;                
                kom.LogujFlurryDogadjaj("minigames_" + pom + "_start");
            }
            SceneManager.LoadScene(allGames[triedGame].whatScene);            
            triedGame = -1;
        }
    }

    /// <summary>
    /// Does nothing without a Komunikacija object; otherwise an installed app is opened by package
    /// name and a missing one opens its Google Play page.
    /// </summary>
    void OpenExternalGame(string arg, string linkIOS, string DirectLink)
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            if (CheckExternalApps._instance.IsAppInstalled(arg))
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OpenExtern(arg);
            }
            else
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + arg);
            }
        }
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("more_games_click");
        }
    }

    /// <summary>
    /// on 0 sets the "dugmePritisnuto" bool true and any other value sets it false; a null object
    /// or one without an Animator is ignored.
    /// </summary>
    void ButtonAnimation(GameObject arg, int on)
    {
        if (arg == null)
            return;
        if (on == 0)
        {
            if (arg.GetComponent<Animator>() != null)
            {
                arg.GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (arg.GetComponent<Animator>() != null)
            {
                arg.GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Casts from the HUD camera up to 30 units and returns the hit object's name, or an empty
    /// string when nothing is hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30.0f))
        {

            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// Same ray as RaycastFunct2DCamera but returns the hit object, or null, for the button
    /// animation.
    /// </summary>
    GameObject RaycastFunct2DCameraAnim(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30.0f))
        {

            return hit.transform.gameObject;
        }
        else
        {
            return null;
        }
    }
}

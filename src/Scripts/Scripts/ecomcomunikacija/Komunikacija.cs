/*
 * Komunikacija bridges the game with the Android host activity, persisting across scene loads so
 * it can send and receive messages at any time. Outgoing requests go through PozoviEclipse,
 * RazneFunkcije and a few direct JNI calls that invoke a named method on
 * UnityPlayer.currentActivity. Incoming calls arrive as public methods taking one string, which
 * mostly copy values into static Constants fields or forward results to scene objects found by
 * name. Shared state lives in Constants and in PlayerPrefs keys such as BlokirajReklame, jezik and
 * Sesija. Several flows are request/answer pairs: ProveriVideoReklame with ProverioVideoReklame,
 * PustiVideoReklame with OdgledaoVideoReklame (linked through tipVidea), and InAppKupovina with
 * KupioInApp.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;
using System.Collections;
using System.Collections.Generic;




public class Komunikacija : MonoBehaviour {

    /// <summary>
    /// Static, so it survives scene loads and stays true for the rest of the process once
    /// ucitanaScena has handled build index 3.
    /// </summary>
    static public  bool inicijalnoProsao=false;
    /// <summary>
    /// Set by PodesiJezik or UpaliIgru; when either has run before the 3-second Invoke fires,
    /// UcitajGlavnuScenuIzUnity does nothing.
    /// </summary>
    private bool poceoUcitavanjeScene;
    /// <summary>
    /// Gate for OnApplicationPause: resume handling runs only after Start has set this to true.
    /// </summary>
    private bool pauza;

    /// <summary>
    /// Activated by UpaliIgru in every path, so it must be assigned in the inspector or that call
    /// throws a NullReferenceException.
    /// </summary>
    public GameObject loader;

    public Texture2D watermark;

    [Header("Samo za iOS")]
    private bool upaliMikrofon;

    /// <summary>
    /// Starts at -100 so the 30-second gap in VremenskaBlokadaReklama is already met at launch: at
    /// realtimeSinceStartup 0 the difference is 100, which passes.
    /// </summary>
    private float vremeZadnjePrikazaReklame = -100f;



    /**
     * 
     **************** Mikrofon ****************    
     * 
     **/
    public static bool inicijalnoProsao2 = false;



    /*
      
      ******** NATIVE GameObject Interstitial   ********
      
      */

    public GameObject nativeAdInterstitial;
    /// <summary>
    /// ReklamePosleChartboost activates either this object or nativeAdInterstitial, deactivating
    /// the other, so only one of the two is shown at a time.
    /// </summary>
    public GameObject nativeAdInterstitialDialog;

    /*
      
      ******** VIDEO REKLAME   ********
      
      */

    string tipVidea;

    //za iAP
    public static bool pozvanInApp;


    /// <summary>
    /// Target of every leaderboard and score call; it must be assigned, because those methods call
    /// into it without a null check.
    /// </summary>
    public GooglePlayScript gplaySkripta;
    /// <summary>
    /// Next file number to probe in ProveriBrojSnimljenihFajlova; it is never reset, so each probe
    /// continues where the previous one stopped.
    /// </summary>
    private int brojFajlova = 1;
    /// <summary>
    /// Running count of consecutive playerInfo files found; like brojFajlova it accumulates across
    /// calls and is stored under brojSacuvanihProgresa.
    /// </summary>
    private int brojNadjenih=0;

    /// <summary>
    /// Order matters: PodesiNaPocetku must raise the Sesija counter before UpaliIgru reads it, and
    /// ProveraDozvola relies on the defaults written on first run.
    /// </summary>
    void Start()
    {
        // Keeps this object alive across scene loads, so the sceneLoaded handler and the native
        // callbacks still find it after any scene change.
        DontDestroyOnLoad(gameObject);
        PozoviEclipse("UcitanaGlavnaScena", "ssss"); //Ovo olaksava Eclipsu stvari, ne igrati se obrisati nikako!!
        SceneManager.sceneLoaded += ucitanaScena;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        OtkaziNotifikacije();
        pauza = true;
        pozvanInApp = false;
        PodesiNaPocetku();
        ProveriNet();
        ProveraDozvola();
        // BlokirajReklame is written by every KupioInApp call, so after any purchase the native ad
        // image files and paths are no longer prepared on later launches.
        if (!PlayerPrefs.HasKey("BlokirajReklame"))
        {
            PodesiPutanjeZaNativeAd();
            PodesiPutanjeZaNativeAdMiniGames();
            PodesiPutanjeZaNativeAdLista();
            PodesiPutanjeZaNativeAdInterstitial();
        }
        // Fallback start after 3 seconds; UcitajGlavnuScenuIzUnity checks poceoUcitavanjeScene so
        // it does nothing if the native side already started the game.
        Invoke("UcitajGlavnuScenuIzUnity", 3);

        PozoviEclipse("PokrenutUnityZaPaljenjeIgre", "ssss"); //samo za analitiku da se vidi koliko je puta palio igru

    }

    /// <summary>
    /// Runs on every scene load for the lifetime of this object; the static flags ensure each
    /// branch fires only once per process.
    /// </summary>
    void ucitanaScena(Scene level, LoadSceneMode mode){

        if (level.buildIndex == 3 && inicijalnoProsao==false){
            // The video availability check is deferred until the first load of build index 3; the
            // answer only updates Constants.imaVideoReklame later, through ProverioVideoReklame.
            ProveriVideoReklame("sss");
            inicijalnoProsao = true;

            Debug.Log("_________________------------Sigurno je Ucitana Scena: ------------_______________" + level.buildIndex);
        }

        if (level.buildIndex == 1 && inicijalnoProsao2 == false)
        {
            inicijalnoProsao2 = true;
            // Passing false also sets Constants.moguNotifikacije to false, as RazneFunkcije always
            // copies its second argument into that flag.
            RazneFunkcije("UcitajNativeADObican", false);
        }

    }











    //-------------------------------- PODESAVANJA SA ECLIPSA -------------------------------------

    public void PosaljiTrenutnuVerzijuIgre(string versionName)
    {
        Constants.gameVersionNumber = versionName;
    }

    //SAMO ZA TESTIRANJE                        
    public void PodesiZaTestiranje(string arg)
    {
        // Test-only adjustments; an argument that matches none of the four keys changes nothing.
        if (arg == "pare")
        {
            PlayerPrefs.SetInt("brojKoina", 100000);
            PlayerPrefs.SetInt("numberOfDiamonds", 10000);
        }
        else if (arg == "levelUpNaDugme")
        {
            Constants.omoguciLevelUpNaDugme = true;
        }
        else if(arg=="dnevniBonus"){

            Constants.dnevniBonustest = true;
        }else if(arg=="upaliFacebook"){

            Constants.ugasiFacebook = false;
        }

    }


    public void PodesavamABTest(string arg)
    {
        // The sentinel key is written first, so only the first call per install seeds currency: a
        // first call with "btest" sets 700 coins and 150 diamonds, and later calls ignore their
        // argument.
        if (!PlayerPrefs.HasKey("PodesavamABTest")) //Za ova polja nikada nece se videti sta im je izmedju
        {
            PlayerPrefs.SetString("PodesavamABTest", "ssss");
            // The chosen test is stored as given, so an unknown argument is also stored, and on
            // later launches neither ATest nor BTest is set.
            PlayerPrefs.SetString("kojiTestJeIzabran", arg);

            if (arg == "atest")
            { //atest
                Constants.ATest = true;

                PlayerPrefs.SetInt("brojKoina", 1600);
                PlayerPrefs.SetInt("numberOfDiamonds", 80);

            }
            else if (arg == "btest")
            { //btest
                Constants.BTest = true;

                PlayerPrefs.SetInt("brojKoina", 700);
                PlayerPrefs.SetInt("numberOfDiamonds", 150);
            }
           

          
        }
        else
        { //Ako je vec instaliran i neka osoba ima levelove, nebi ih trebalo brisati posle instalacije igre

            // When no test was stored, this defaults to "atest", so the A group is restored.
            string pom = PlayerPrefs.GetString("kojiTestJeIzabran", "atest");

            if (pom == "atest"){

                Constants.ATest = true;
            }
            else if (pom == "btest")
            {
                Constants.BTest = true;       
            }
          
        }

        // Runs in both branches, so shop rewards always follow the test flag that was set or
        // restored above.
        PodesiVrednostiZaProdavnicu();



    }

    //Menja nagrade u shopu
    public void PodesiVrednostiZaProdavnicu(){

        // Any state where ATest is false, including neither flag set, selects the B arrays, so B
        // is the default shop configuration.
        if(Constants.ATest==true){
            Constants.dobitakCoinShop = Constants.dobitakCoinShopA;
            Constants.dobitakCoinShopFormated = Constants.dobitakCoinShopFormatedA;
            Constants.dobitakDiamondsShop = Constants.dobitakDiamondsShopA;
            Constants.dobitakDiamondsShopFormated = Constants.dobitakDiamondsShopFormatedA;
            Constants.dobitakDiamondsShopSpecialOfferOldValue = Constants.dobitakDiamondsShopSpecialOfferOldValueA;
        }else{
            Constants.dobitakCoinShop = Constants.dobitakCoinShopB;
            Constants.dobitakCoinShopFormated = Constants.dobitakCoinShopFormatedB;
            Constants.dobitakDiamondsShop = Constants.dobitakDiamondsShopB;
            Constants.dobitakDiamondsShopFormated = Constants.dobitakDiamondsShopFormatedB;
            Constants.dobitakDiamondsShopSpecialOfferOldValue = Constants.dobitakDiamondsShopSpecialOfferOldValueB;
        }

    }


    public void PodesiZaIphoneX(string arg){

        // The argument is ignored; any call sets the flag.
        Constants.iphoneX = true;

    }



    public void PodesiKojuSobuUpaliti(string arg)
    { //Kad se palio igra posle klika na notif

        // Exactly one room flag is set per call; an unrecognised argument sets none but is still
        // logged.
        if (arg == "dnevnaSoba")
        {
            Constants.upaliDnevnuSobuIzNotif = true;
        }
        else if (arg == "kuhinjaSoba")
        {
            Constants.upaliKuhinjuSobuIzNotif = true;
        }else if(arg=="kupatiloSoba"){
            Constants.upaliKupatiloobuIzNotif = true;
        }else if(arg=="spavacaSoba"){
            Constants.upaliSpavacuSobuIzNotif = true;
        }

        Debug.Log("Upali Sobu Iz Notifikacija: " + arg);

    }






    /// <summary>
    /// /Posle splesha ucitavachemo sce iz unitija, na Ios-u Eclipse ne zove funkciju UcitajGlavnuScenu, zato to Unity uvek mora da ucita scenu. 
    /// </summary> 

    void UcitajGlavnuScenuIzUnity()
    {
        // Runs only when neither PodesiJezik nor UpaliIgru has been called yet; it then falls back
        // to English and starts with a non-"pali" argument, so upaliVolumeEkran ends up false.
        if (poceoUcitavanjeScene == false) //ovo se neda na drugi nacin prosto je,
        {

            Debug.Log("***************** UcitajGlavnuScenuIzUnity *************** " );

          
            PodesiJezik("Engleski"); 

            UpaliIgru("sadsa");
        }
    }

    public void PodesiRateDijalog(string arg)
    {
        // Only the exact string "moze" enables the flag; any other value, including empty,
        // disables it.
        if (arg == "moze")
        {
            Constants.noviRateDijalog = true;
        }
        else
        {
            Constants.noviRateDijalog = false;
        }

    }








    public void PodesiJezik(string jezik)
    {
        // Set first so the 3-second fallback will not run after this; note that this method alone
        // does not activate the loader.
        poceoUcitavanjeScene = true;

        Debug.Log("***************** PODESSAVAM JEZIK IZ ECLIPSA *************** " + jezik);

        
        // The language is stored only on first install; later calls with a different language
        // leave the saved one unchanged and skip re-localisation.
        if(!PlayerPrefs.HasKey("jezik")){ //Prvi put instaliran
            PlayerPrefs.SetString("jezik", jezik);
            LanguageControlScript._instance.LocaliseOnStart();
        }



    }


    public void TrenutnaVerzijaIgre(string arg)
    {

        // int.Parse throws on non-numeric text or null, and in that case trenutnaVerzijaIgre keeps
        // its previous value.
        int trenutnaVerzija = int.Parse(arg);


        Constants.trenutnaVerzijaIgre = trenutnaVerzija;

    }



    public void UpaliIgru(string pom)
    { //opst nacin da se palim bilo sa Unitija bilo iz Eclipsa

        poceoUcitavanjeScene = true;
        // Notifications are enabled again at start, whatever an earlier ad or share call had set.
        Constants.moguNotifikacije = true;

        if (pom == "pali")
        { //Upaljen preko dugmeta u eclipsu 
            // Sesija was already incremented in Start, so on the first launch it reads 1 and the
            // volume screen stays off; from the second launch it reads 2 or more and turns on.
            if (PlayerPrefs.GetInt("Sesija")!=1)
            { //U okviru ove rundu upaliume tek kad je klikto na dugme, dve sledece ces upaliti
                Constants.upaliVolumeEkran = true;
            }
            else
            {
                Constants.upaliVolumeEkran = false;
            }



        }
        else
        {
            // Any argument other than "pali", including the Unity-side fallback value, never shows
            // the volume screen.
            Constants.upaliVolumeEkran = false;
        }


        Debug.Log("***************** PALIM LOADER IZ ECLIPSA***************");

        loader.SetActive(true);
    }














    void PodesiNaPocetku()
    {

        Debug.Log("***************** PODESSAVAM NA POCETKU ***************");


        // A missing key reads as 0, so the first launch stores 1, the next launch stores 2, and so
        // on.
        int number = PlayerPrefs.GetInt("Sesija", 0); //Brojac Sesija
        int brojac = number + 1;
        PlayerPrefs.SetInt("Sesija", brojac);





        // PrviPut is a first-run sentinel; the defaults below are written only once, and later
        // launches keep whatever the player changed.
        if (!PlayerPrefs.HasKey("PrviPut"))
        {
            PlayerPrefs.SetString("PrviPut", "sad");
            PlayerPrefs.SetInt("TrenutniLevel", 1);
            PlayerPrefs.SetInt("MuzikaOn", 1);
            PlayerPrefs.SetInt("NotificationOn", 1);
            // Stored as DateTime.ToBinary text; a reader must parse it back to long and use
            // DateTime.FromBinary to get the time.
            PlayerPrefs.SetString("PrvoPaljenjeIgre", System.DateTime.Now.ToBinary().ToString());

            //da bi dobila nov datum
            System.DateTime curr = System.DateTime.Now;
            string crr = curr.ToShortDateString();

            PlayerPrefs.SetString("OstavljenDaSpava", "ne");

        }
        else
        {
        }





        // A separate sentinel, so installs that already had PrviPut still receive this timestamp
        // exactly once.
        if (!PlayerPrefs.HasKey("bubuljiceVremePrviPut"))
        {
            PlayerPrefs.SetString("bubuljiceVremePrviPut", "sss");
            PlayerPrefs.SetString("StaroVremeBubuljice", System.DateTime.Now.ToBinary().ToString());
        }




    }







    void ProveraDozvola()
    {

        // A missing key defaults to 1, so notifications count as allowed until the player turns
        // them off.
        if (PlayerPrefs.GetInt("NotificationOn", 1) == 1)
        {
            Constants.notifDozvojene = true;

        }
        else
        {
            Constants.notifDozvojene = false;
        }



        // AudioListener.volume is global, so muting here silences every scene;
        // UgasiZvukZaVideoReklame and UpaliZvukZaVideoReklame respect Constants.muzika set here.
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
        {
            AudioListener.volume = 1;
            Constants.muzika = true;
        }
        else
        {
            AudioListener.volume = 0;
            Constants.muzika = false;
        }


    }














    //-------------------------------- REKLAME & VIDEO REKLAME -------------------------------------


    public void Prikazan_Chartboost(string pom)
    {

        // Only the exact string "prikazan" sets the flag; anything else clears it.
        if (pom == "prikazan")
        {
            Constants.Chartboost = true;
        }
        else
        {
            Constants.Chartboost = false;
        }


    }

    public void SkloniChartboost()
    {

        Debug.Log("SkloniChartboost Komunikacija " );

        // The argument sent is a fixed dummy value, as the native method takes one string.
        PozoviEclipse("SkloniChartboost", "sss");
    }






    //------ Za sve rekalme pokretanje, pa za navigaciju Reklama ---------

    public void PrikaziInterstitalReklamu(string arg)
    {
        // Two gates apply: no ad after any purchase (BlokirajReklame present), and none within 30
        // seconds of the last interstitial recorded by PrikazaoInterstitialReklamu.
        if (!PlayerPrefs.HasKey("BlokirajReklame"))
        {
            if (VremenskaBlokadaReklama())
            {
                Debug.Log("Reklame iz Unitija sa arg: " + arg);

                // Notifications are suppressed before the ad opens; VratiDaMoguNotif, UpaliIgru or
                // a RazneFunkcije call with true turns them back on.
                Constants.moguNotifikacije = false;
                PozoviEclipse("ChartboostReklama", arg);
            }
        }
    }

    /// <summary>
    /// Unlike PrikaziInterstitalReklamu, this path has no 30-second gate; it still stops when
    /// BlokirajReklame exists.
    /// </summary>
    public void ReklamePosleChartboost(string arg)
    {
        if (!PlayerPrefs.HasKey("BlokirajReklame"))
        {
            Debug.Log("Reklame iz Unitija sa arg: " + arg);

            Constants.moguNotifikacije = false;
            // The in-game native interstitial is preferred when its data is complete; otherwise
            // the request goes to the native side under the name "Reklame".
            if (ProveriDaLiImaNativeInterstitial())
            { //Prikazaoo je Native Ad Interstitial ako postoji
                // The time is recorded only for the in-game native interstitial; the native
                // "Reklame" path does not update vremeZadnjePrikazaReklame here.
                PrikazaoInterstitialReklamu("sss");

                // Random.Range with int bounds excludes the upper bound, so broj is 0 to 99;
                // values 51 to 99 (49 of 100) pick the full interstitial, and 0 to 50 (51 of 100)
                // pick the dialog.
                int broj = Random.Range(0, 100);
                if (broj > 50)
                {
                    nativeAdInterstitialDialog.SetActive(false);
                    nativeAdInterstitial.SetActive(true);
                }
                else
                {
                    nativeAdInterstitial.SetActive(false);
                    nativeAdInterstitialDialog.SetActive(true);
                }
            }
            else
            { //pa nesto drugo pozvao
                PozoviEclipse("Reklame", arg);
            }
        }
        else
        {
            Debug.Log("Blokirane Reklame u Uniti sa arg: " + arg);
        }
    }


    public void PrikazaoInterstitialReklamu(string arg)
    {
        // realtimeSinceStartup is used so the gap is measured in real seconds and is not affected
        // by Time.timeScale.
        vremeZadnjePrikazaReklame = Time.realtimeSinceStartup;
    }


    private bool VremenskaBlokadaReklama()
    {
        
        // Example: an interstitial recorded at 50 s allows the next one only once the time is past
        // 80 s, since 80 - 50 is not greater than 30.
        float currTime = Time.realtimeSinceStartup;
        
        //Nemoze da prikaze u prvih 30 sekundi reklamu, mora da prode tih 30 sekundi;
        if (currTime - vremeZadnjePrikazaReklame > 30f)
        {
            return true;
        }

            return false;
    }



    public void VratiDaMoguNotif()
    {
        // Public counterpart that reopens notifications after an ad, share or purchase has
        // suppressed them.
        Constants.moguNotifikacije = true;
    }

        //vraca da li ima native Interstitial
    bool  ProveriDaLiImaNativeInterstitial()
    {

            // All three texts must be non-empty and the availability flag set; the AdChoices URL
            // and the logo are not checked, so a missing logo still counts as available.
            if ((Constants.imaNativeAdInterstitial ==true)  &&  (!string.IsNullOrEmpty(Constants.adtitleInterstitial)) && 
            (!string.IsNullOrEmpty(Constants.adCalltoActionInterstitial)) && 
            (!string.IsNullOrEmpty(Constants.adDescriptionInterstitial))
            ) {
            return true;
            }

   
        return false;


    }






    /**
    * Ovi mi prikazuje dali su reklame spremne da se prikazu ili su u fazi ucitavanje, 
    * Treba prvo pozvati pre prikazuvanja
    *  U slucaju da se reklama unistilu pre prikazivanja rewarda prvo pozovi tu proveru.
    * **/
    public void ProveriVideoReklame(string arg)
    {
        // Only ProverioVideoReklame sets Constants.imaVideoReklame in this class, so reading it
        // right after this call still gives the previous answer.
        PozoviEclipse("ProveraVideoReklama", arg);
    }


   public void ProverioVideoReklame(string arg){

        // Only "ima" marks video ads as available; any other answer marks them unavailable.
        if(arg=="ima"){
            Constants.imaVideoReklame = true;
        }
        else{
            Constants.imaVideoReklame = false;
        }

    }






   public void PustiVideoReklame(string arg)
    {
        // tipVidea is only assigned here and never cleared, so OdgledaoVideoReklame always rewards
        // according to the most recent request.
        tipVidea = arg;

        //za dugme mini igrice
        if (arg == "minigames")
        {
            // Only set to true here; resetting it is left to other code.
            Constants.pustenVideoMiniIgre = true;
        }


        Constants.moguNotifikacije = false;
        PozoviEclipse("PustiVideoReklame", arg);



        // Example: "hrana" logs "rw_hrana_start"; the wheel and shop types log no start event.
        if (arg != "tocakSrece" && arg != "shop")
        {
            LogujFlurryDogadjaj("rw_" + arg + "_start");
        }
        
    }



    //poziva se kad odgleda video i primi reklamu
    public void OdgledaoVideoReklame(string arg)
    {
        // Two independent chains run: the first rewards by tipVidea, and the second rewards by the
        // loaded mini-game scene, so both can fire for one video; a reward object that is missing
        // is skipped, but the done event is still logged.
        if (tipVidea == "hrana")
        {
            if (GameObject.Find("Refrigerator Shop") != null)
            {
                GameObject.Find("Refrigerator Shop").GetComponent<FoodShop>().WathedVideoAdForFood();
            }

            LogujFlurryDogadjaj("rw_hrana_done");

        }
        else if (tipVidea == "dressup")
        {

            if (GameObject.Find("2.DressUp") != null)
            {
                GameObject.Find("2.DressUp").GetComponent<DressUpRoom>().OdgledaoVideoZaDressUp();
            }

            LogujFlurryDogadjaj("rw_dressup_done");

        }
        else if (tipVidea == "dressupbestlook")
        {

            if (GameObject.Find("24.BestLookRewardDialog") != null)
            {
                GameObject.Find("24.BestLookRewardDialog").GetComponent<BestLookRewardDialog>().WatchedVideoForBestLookReward();
            }

        }
        else if (tipVidea == "skipsleep")
        {

            if (GameObject.Find("Kuce_Export_V1") != null)
            {
                // Skips sleep with the fixed value 100 passed to MainSceneManager.
                GameObject.Find("Kuce_Export_V1").GetComponent<MainSceneManager>().SkippedSleepOnButton(100);
            }

            LogujFlurryDogadjaj("rw_skip_sleep_done");

        }
        else if (tipVidea == "shop")
        {
            if (GameObject.Find("Kuce_Export_V1") != null)
            {
                GameObject.Find("Kuce_Export_V1").GetComponent<MainSceneManager>().WheelOfFortuneCamera();
            }

            // Constants.coinsShop selects which done event is logged; the reward itself is the
            // same WheelOfFortuneCamera call.
            if(Constants.coinsShop){
                LogujFlurryDogadjaj("rw_shop_coins_done");
            }else{
                LogujFlurryDogadjaj("rw_shop_diamonds_done");
            }

        }
        else if (tipVidea == "tocakSrece")
        {

            if (GameObject.Find("WheelOfFortune") != null)
            {
                GameObject.Find("WheelOfFortune").GetComponent<SpinTheWheelController>().ResetStateWhenWatchingVideoAgain();
            }

            LogujFlurryDogadjaj("rw_spin_again_done");
        }
        else if (tipVidea == "kutija")
        {

            // Set before the camera call so the wheel is not reset to zero when it opens.
            Constants.pustenVideoNaKutiju = true; //tako da ne bi vratio tock na 0.

            if (GameObject.Find("Kuce_Export_V1") != null)
            {
                GameObject.Find("Kuce_Export_V1").GetComponent<MainSceneManager>().WheelOfFortuneCamera();
            }

            LogujFlurryDogadjaj("rw_kutija_done");

        }
        else if (tipVidea == "dugme")
        {

            if (GameObject.Find("Kuce_Export_V1") != null)
            {
                GameObject.Find("Kuce_Export_V1").GetComponent<MainSceneManager>().WheelOfFortuneCamera();
            }


            LogujFlurryDogadjaj("rw_dugme_done");
        } else if (tipVidea == "levelUP")
        {

            if (GameObject.Find("9.LevelUpDialog") != null)
            {
                GameObject.Find("9.LevelUpDialog").GetComponent<LevelUpScreen>().WatchedVideoForLevelUp();
            }

            LogujFlurryDogadjaj("rw_level_up_done");
        } else if (tipVidea == "totiredDijalog")
        {

            if (GameObject.Find("7.ToTiredDialog") != null)
            {
                GameObject.Find("7.ToTiredDialog").GetComponent<ToTiredDialog>().WatchedVideoToTired();
            }

            LogujFlurryDogadjaj("rw_skip_sleep_dialog_done");
        }



        //Za Mini Igrice
        //Poziva se iz MiniIgriceReklamaBtn.cs, iz Ekrana u igrici gde je dugme, ili Missionu, ili iz Levela, itd
        if (Application.loadedLevel == 4){ //Juicy Splash

            // Application.loadedLevel is the build index of the loaded scene; only indices 4 to 9
            // and 11 are handled, and SendMessage logs an error if the found object has no
            // matching method.
            if(GameObject.Find("MenuFailed")!=null){
                GameObject.Find("MenuFailed").SendMessage("OdgledaoVideoConncet");
            }

            LogujFlurryDogadjaj("rw_mini_games_juicysplash_done");
        }
        else if (Application.loadedLevel == 5)
        { //DrawLineGame

            if (GameObject.Find("SelectLevelManualy") != null)
            {
                GameObject.Find("SelectLevelManualy").SendMessage("OdgledaoVideoDrawLines");
            }

            LogujFlurryDogadjaj("rw_mini_games_drawlines_done");
        }
        else if (Application.loadedLevel == 6)
        { //StckJump game
            if (GameObject.Find("StackJumpHolder") != null){
                GameObject.Find("StackJumpHolder").SendMessage("OdgledaoVideoStackJump");
            }

            LogujFlurryDogadjaj("rw_mini_games_starjump_done");
        }
        else if (Application.loadedLevel == 7)
        { //TapTheColor

            if(GameObject.Find("HolderTapTheColor")!=null){
                GameObject.Find("HolderTapTheColor").SendMessage("OdgledaoTapTheColorVideo");
            }

            LogujFlurryDogadjaj("rw_mini_games_colorswitch_done");
        }
        else if (Application.loadedLevel == 8)
        { //Connect 3 

            if(GameObject.Find("Kontrola")!=null){
                GameObject.Find("Kontrola").SendMessage("OdgledaoVideoWatchOut");
            }

            LogujFlurryDogadjaj("rw_mini_games_clashofpets_done");
        }
        else if (Application.loadedLevel == 9)
        { //Tower
            if (GameObject.Find("TowerHolder") != null)
            {
                GameObject.Find("TowerHolder").SendMessage("OdgledaoVideoTower");
            }
            LogujFlurryDogadjaj("rw_mini_games_tower_done");
        }
        else if (Application.loadedLevel == 11)
        { //Catch the Cake 

            if (GameObject.Find("EkraniMajmuni") != null)
            {
                GameObject.Find("EkraniMajmuni").SendMessage("OdgledaoVideoMajmuni");
            }

            LogujFlurryDogadjaj("rw_mini_games_catchthecake_done");
        }
        




    }






    public void UgasiZvukZaVideoReklame(string arg)
    {
        // Only mutes when music is enabled, so a player with music off is never switched on by the
        // matching UpaliZvukZaVideoReklame.
        if (Constants.muzika)
        {
            AudioListener.volume = 0;
        }
    }

    public void UpaliZvukZaVideoReklame(string arg)
    {
        if (Constants.muzika)
        {
            // Also called on every resume from OnApplicationPause, restoring sound after a video
            // that had muted it.
            AudioListener.volume = 1;
        }
    }





    //-------------------------------- INAPP -------------------------------------



    public void CenaSpecialOfferCoini(string arg)
    {
        // Price strings are stored exactly as received for display; none of them is parsed or
        // validated here.
        Constants.cenaSpecialOfferC = arg;
    }
    public void PaketKoini1(string arg)
    {
        Constants.paketC1 = arg;
    }
    public void PaketKoini2(string arg)
    {
        Constants.paketC2 = arg;
    }
    public void PaketKoini3(string arg)
    {
        Constants.paketC3 = arg;
    }
    public void PaketKoini4(string arg)
    {
        Constants.paketC4 = arg;
    }
    public void PaketKoini5(string arg)
    {
        Constants.paketC5 = arg;
    }




    public void CenaSpecialOfferDijamanti(string arg)
    {
        Constants.cenaSpecialOfferD = arg;
    }
    public void PaketDijamanti1(string arg)
    {
        Constants.paketD1 = arg;
    }
    public void PaketDijamanti2(string arg)
    {
        Constants.paketD2 = arg;
    }
    public void PaketDijamanti3(string arg)
    {
        Constants.paketD3 = arg;
    }
    public void PaketDijamanti4(string arg)
    {
        Constants.paketD4 = arg;
    }
    public void PaketDijamanti5(string arg)
    {
        Constants.paketD5 = arg;
    }




    //kad se pozove kupovina
    public void InAppKupovina(string arg)
    {

        // Notifications stay off and pozvanInApp stays true until the app resumes, when
        // OnApplicationPause resets the flag.
        Constants.moguNotifikacije = false;
        pozvanInApp = true;

        PozoviEclipse("KupiConsumableInApp", arg);
    }


    //kad sigurno kupio neki inap
    public void KupioInApp(string arg)
    {

        // A/B-specific events are logged only for diamond packs and the diamond special offer;
        // coin packs log nothing in this block.
        if (Constants.ATest)
        {
            if (arg == "SpecialOfferDijamanti")
            {
                LogujFlurryDogadjaj("Inapp_special_offer_4_99_purchased");
            }
            else if (arg == "PaketDijamanti1")
            {
                LogujFlurryDogadjaj("Inapp_200_diamonds_1_99_purchased");
            }
            else if (arg == "PaketDijamanti2")
            {
                LogujFlurryDogadjaj("Inapp_550_diamonds_4_99_purchased");
            }
            else if (arg == "PaketDijamanti3")
            {
                LogujFlurryDogadjaj("Inapp_1250_diamonds_9_99_purchased");
            }
            else if (arg == "PaketDijamanti4")
            {
                LogujFlurryDogadjaj("Inapp_2000_diamonds_19_99_purchased");
            }
            else if (arg == "PaketDijamanti5")
            {
                LogujFlurryDogadjaj("Inapp_6500_diamonds_49_99_purchased");
            }
        }
        else if (Constants.BTest)
        {
            if (arg == "SpecialOfferDijamanti")
            {
                LogujFlurryDogadjaj("Inapp_special_offer_4_99_purchased");
            }
            else if (arg == "PaketDijamanti1")
            {
                LogujFlurryDogadjaj("Inapp_50_ddiamonds_1_99_purchased");
            }
            else if (arg == "PaketDijamanti2")
            {
                LogujFlurryDogadjaj("Inapp_160_diamonds_4_99_purchased");
            }
            else if (arg == "PaketDijamanti3")
            {
                LogujFlurryDogadjaj("Inapp_350_diamonds_9_99_purchased");
            }
            else if (arg == "PaketDijamanti4")
            {
                LogujFlurryDogadjaj("Inapp_730_diamonds_19_99_purchased");
            }
            else if (arg == "PaketDijamanti5")
            {
                LogujFlurryDogadjaj("Inapp_2600_diamonds_49_99_purchased");
            }
        }











        // Written for every confirmed purchase, including an unrecognised product name, and it
        // disables interstitials and native ad setup from then on.
        PlayerPrefs.SetString("BlokirajReklame", "sss");

        // Each branch sets the listed price; an unrecognised name keeps 0 and grants nothing.
        float price = 0;

        if (arg == "SpecialOfferKoini")
        {

            //Dodaje coinse i diamatne
            if (GameObject.Find("ScreenFlowController") != null)
            {
                // The order is: set the reward dialog (true for coins, false for diamonds), then
                // add the currency, then show the dialog; each step is skipped if its object is
                // not in the scene.
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().SetRewardDialog(Constants.dobitakCoinShop[0], true, 0);
            }

            if (GameObject.Find("CoinsController") != null)
            {
                GameObject.Find("CoinsController").GetComponent<CoinsController>().IncreaseNumberOfCoins(Constants.dobitakCoinShop[0]);
            }

            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().RewardDialog();
            }

            // Only the first flag found true is cleared and logged, so if two are set the other
            // one remains for the next purchase.
            if (Constants.pokreceSpecialOfferSaDugmeta == true)
            {
                Constants.pokreceSpecialOfferSaDugmeta = false;

                LogujFlurryDogadjaj("Inaap_special_offer_from_button_purchased");
            }
            else if (Constants.pokreceSpecialOfferSaDijaloga == true)
            {
                Constants.pokreceSpecialOfferSaDijaloga = false;

                LogujFlurryDogadjaj("Inaap_special_offer_from_dialog_purchased");
            }
            else if (Constants.pokreceSpecialOfferIzShopa == true)
            {
                Constants.pokreceSpecialOfferIzShopa = false;

                LogujFlurryDogadjaj("Inaap_special_offer_from_shop_purchased");
            }

            price = 4.99f;


        }
        else if (arg == "SpecialOfferDijamanti")
        {


            //Dodaje coinse i diamatne
            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().SetRewardDialog(Constants.dobitakDiamondsShop[0], false, 0);
            }

            if (GameObject.Find("CoinsController") != null)
            {
                GameObject.Find("CoinsController").GetComponent<CoinsController>().IncreaseNumberOfDiamonds(Constants.dobitakDiamondsShop[0]);
            }

            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().RewardDialog();
            }

            if (GameObject.Find("SpecialOfferController") != null)
            {
                // The diamond special offer alone also hides its button and stores a purchase
                // timestamp below, in ToBinary form.
                GameObject.Find("SpecialOfferController").GetComponent<SpecialOfferController>().BoughtSpecialOfferTurnOffButton();
            }

            PlayerPrefs.SetString("KupioSpecialOfferDijamanti", System.DateTime.Now.ToBinary().ToString());


            price = 4.99f;

        }
        else if (arg == "PaketKoini1")
        {

            //Dodaje coinse i diamatne
            if (GameObject.Find("ScreenFlowController") != null)
            {
                // Reward indices: the special offers use element 0, and packs 1 to 5 use elements
                // 2 to 6; element 1 is not used by purchases here.
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().SetRewardDialog(Constants.dobitakCoinShop[2], true, 0);
            }

            if (GameObject.Find("CoinsController") != null)
            {
                GameObject.Find("CoinsController").GetComponent<CoinsController>().IncreaseNumberOfCoins(Constants.dobitakCoinShop[2]);
            }

            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().RewardDialog();
            }

            price = 1.99f;

        }
        else if (arg == "PaketDijamanti1")
        {

            //Dodaje coinse i diamatne
            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().SetRewardDialog(Constants.dobitakDiamondsShop[2], false, 0);
            }

            if (GameObject.Find("CoinsController") != null)
            {
                GameObject.Find("CoinsController").GetComponent<CoinsController>().IncreaseNumberOfDiamonds(Constants.dobitakDiamondsShop[2]);
            }

            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().RewardDialog();
            }

            price = 1.99f;

        }
        else if (arg == "PaketKoini2")
        {
            //Dodaje coinse i diamatne
            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().SetRewardDialog(Constants.dobitakCoinShop[3], true, 0);
            }

            if (GameObject.Find("CoinsController") != null)
            {
                GameObject.Find("CoinsController").GetComponent<CoinsController>().IncreaseNumberOfCoins(Constants.dobitakCoinShop[3]);
            }

            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().RewardDialog();
            }

            price = 4.99f;

        }
        else if (arg == "PaketDijamanti2")
        {

            //Dodaje coinse i diamatne
            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().SetRewardDialog(Constants.dobitakDiamondsShop[3], false, 0);
            }

            if (GameObject.Find("CoinsController") != null)
            {
                GameObject.Find("CoinsController").GetComponent<CoinsController>().IncreaseNumberOfDiamonds(Constants.dobitakDiamondsShop[3]);
            }

            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().RewardDialog();
            }

            price = 4.99f;

        }
        else if (arg == "PaketKoini3")
        {
            //Dodaje coinse i diamatne
            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().SetRewardDialog(Constants.dobitakCoinShop[4], true, 0);
            }

            if (GameObject.Find("CoinsController") != null)
            {
                GameObject.Find("CoinsController").GetComponent<CoinsController>().IncreaseNumberOfCoins(Constants.dobitakCoinShop[4]);
            }

            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().RewardDialog();
            }

            price = 9.99f;
        }
        else if (arg == "PaketDijamanti3")
        {

            //Dodaje coinse i diamatne
            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().SetRewardDialog(Constants.dobitakDiamondsShop[4], false, 0);
            }

            if (GameObject.Find("CoinsController") != null)
            {
                GameObject.Find("CoinsController").GetComponent<CoinsController>().IncreaseNumberOfDiamonds(Constants.dobitakDiamondsShop[4]);
            }

            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().RewardDialog();
            }

            price = 9.99f;
        }
        else if (arg == "PaketKoini4")
        {
            //Dodaje coinse i diamatne
            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().SetRewardDialog(Constants.dobitakCoinShop[5], true, 0);
            }

            if (GameObject.Find("CoinsController") != null)
            {
                GameObject.Find("CoinsController").GetComponent<CoinsController>().IncreaseNumberOfCoins(Constants.dobitakCoinShop[5]);
            }

            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().RewardDialog();
            }

            price = 19.99f;
        }
        else if (arg == "PaketDijamanti4")
        {

            //Dodaje coinse i diamatne
            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().SetRewardDialog(Constants.dobitakDiamondsShop[5], false, 0);
            }

            if (GameObject.Find("CoinsController") != null)
            {
                GameObject.Find("CoinsController").GetComponent<CoinsController>().IncreaseNumberOfDiamonds(Constants.dobitakDiamondsShop[5]);
            }

            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().RewardDialog();
            }

            price = 19.99f;
        }
        else if (arg == "PaketKoini5")
        {
            //Dodaje coinse i diamatne
            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().SetRewardDialog(Constants.dobitakCoinShop[6], true, 0);
            }

            if (GameObject.Find("CoinsController") != null)
            {
                GameObject.Find("CoinsController").GetComponent<CoinsController>().IncreaseNumberOfCoins(Constants.dobitakCoinShop[6]);
            }

            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().RewardDialog();
            }

            price = 49.99f;
        }
        else if (arg == "PaketDijamanti5")
        {

            //Dodaje coinse i diamatne
            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().SetRewardDialog(Constants.dobitakDiamondsShop[6], false, 0);
            }

            if (GameObject.Find("CoinsController") != null)
            {
                GameObject.Find("CoinsController").GetComponent<CoinsController>().IncreaseNumberOfDiamonds(Constants.dobitakDiamondsShop[6]);
            }

            if (GameObject.Find("ScreenFlowController") != null)
            {
                GameObject.Find("ScreenFlowController").GetComponent<ScreenFlowController>().RewardDialog();
            }

            price = 49.99f;

        }


        // The product name is recorded in a local dictionary that stays inside this method.
        Dictionary<string, object> inapp = new Dictionary<string, object>();
        inapp["nazivInApp"] = arg;


    }















    //-------------------------------- SLIKE -------------------------------------




    public void AddWatermark(string path)
    { }

    /*
         * Metode za share slika da iskoci u unitiju za Facebook i da do kraja uradi 
         *    soial sa Eclipsa     
         * 
         * **/

    public void FaceShareSlike(string arg) //param nece se ocitati
    {

        // As with every share call, notifications are suppressed first so that returning from the
        // share flow does not trigger them.
        Constants.moguNotifikacije = false;
        PozoviEclipse("ShareSlikeFB", arg);

    }



    public void TwitterShareSlike(string arg)
    {

        Constants.moguNotifikacije = false;

        // Unlike PozoviEclipse this needs two arguments, so the stored language (default
        // "Engleski") is passed with the share argument.
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call(

                    "ShareSlikeTW",
                    arg,
                    PlayerPrefs.GetString("jezik", "Engleski")

                    );
            }
        }

    }



    public void InstagramShareSlike(string arg)
    {

        Constants.moguNotifikacije = false;

        // Instagram and default sharing use the one-argument bridge, and send no language.
        PozoviEclipse("ShareSlikeIN", arg);

    }


    public void DefaultShareSlike(string arg)
    {

        Constants.moguNotifikacije = false;

        PozoviEclipse("DefaultShareSlike", arg);
    }





    public void PodesiTekstZaShare(string arg)
    {
        // "saloni" selects ShareGalery2; any other value, including empty, selects ShareGalery1,
        // and both calls leave notifications enabled.
        if (arg == "saloni")
        {

            RazneFunkcije("ShareGalery2", true);
        }
        else
        {
            RazneFunkcije("ShareGalery1", true);
        }

    }


    public void OsveziGaleriju(string arg)
    {
        // Passes the argument through unchanged to the native method.
        PozoviEclipse("OsveziGaleriju", arg);
    }



    public void OnemoguciResume()
    {
        // Suppresses notifications and forwards a fixed dummy argument.
        Constants.moguNotifikacije = false;
        PozoviEclipse("OnemoguciResume", "sss");
    }






    //-------------------------------- GooglePlay  -------------------------------------



    public void OtvoriLeaderBoard(int arg)
    {


        // The int is passed to gplaySkripta unchanged as the leaderboard index.
        gplaySkripta.ShowLeaderBoard(arg);

    }








    public void ScoreZaStarJump(int arg)
    {

        // Each score method marks a mini-game as played and publishes to a fixed index: 0
        // StarJump, 1 CatchTheCake, 2 TapTheColor, 3 Connect, 4 DrawLines, 5 TheBigGuyJumps.
        Constants.odigraoMiniIgricu = true;

        gplaySkripta.PublishScore(0, arg);

    }




    public void ScoreZaCatchTheCake(int arg)
    {

        Constants.odigraoMiniIgricu = true;


        gplaySkripta.PublishScore(1, arg);

    }







    public void ScoreZaTapTheColor(int arg)
    {

        Constants.odigraoMiniIgricu = true;

        gplaySkripta.PublishScore(2, arg);

    }





    public void ScoreZaConnect(int arg)
    {

        Constants.odigraoMiniIgricu = true;

        gplaySkripta.PublishScore(3, arg);

    }




    public void ScoreZaDrawLines(int arg)
    {

        Constants.odigraoMiniIgricu = true;

        gplaySkripta.PublishScore(4, arg);

    }



    public void ScoreZaTheBigGuyJumps(int arg)
    {

        Constants.odigraoMiniIgricu = true;

        gplaySkripta.PublishScore(5, arg);

    }








    //----------------------------------Churn Gift --------------------------

    public void  GrantChurnGift() {

        // The gift is granted at most once per install; the key is stored with the flag, so repeat
        // calls do nothing.
        if(!PlayerPrefs.HasKey("ChurnGift")){
            Constants.grantChurnGift = true;
            PlayerPrefs.SetString("ChurnGift", "gift");

        }

       
    }








    //-------------------------------- RAZNE -------------------------------------




    public void RazneFunkcije(string arg, bool moguNotif)
    {


        // Rating is remembered before the native call, so Rejtovao is stored even if the native
        // side fails.
        if (arg == "RateUS")
        {

            PlayerPrefs.SetString("Rejtovao", "sss");
        }

        // Every call overwrites the notification flag with the caller's choice, which is how ad
        // and share paths reopen or block notifications.
        Constants.moguNotifikacije = moguNotif;

        // The connectivity flag is refreshed before the no-network message is requested.
        if (arg == "NemaNetToast")
        {
            ProveriNet();
        }



        // Like TwitterShareSlike, this passes the stored language (default "Engleski") as a second
        // argument.
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call(

                    "RazneFunkcije",
                    arg,
                    PlayerPrefs.GetString("jezik", "Engleski")

                    );
            }
        }

    }











    public void OtkaziNotifikacije()
    {

        // Runs from Start, so pending notifications are cleared on every launch.
        PozoviEclipse("BrisiSveNotifikacije", "sss");

    }




    public void Toastuj(string arg)
    {

        PozoviEclipse("ToastujPoruku", arg);
    }




    public void LogujFlurryDogadjaj(string arg)
    {

        // Every analytics event also goes to the Unity log before being forwarded.
        Debug.Log("flurry iz Unity: " + arg);

        PozoviEclipse("LogujFlurryDogadjaj", arg);
    }




    //proverava da li postoji konekcija na internet, kada se Unity ucita tek
    public void ProveriNet()
    {

        // Both carrier data and local network count as connected; everything else sets ImaNet to
        // false.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            // mobile
            Constants.ImaNet = true;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            // wifi
            Constants.ImaNet = true;
        }
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // no connection
            Constants.ImaNet = false;
        }
        else
        {
            /**
             * MORA JER KAD SE NAMESTI ECLIPSE O mobilnim podacima, uvek Uniija Pause i Play ponovo proveri, 
             * inace ce pisati na kraju da je aplikacija na pauzi iako se ucitala
             * 
             *      */

            Debug.Log(" NEMA NET ");
            Constants.ImaNet = false;
        }


    }



    /// <summary>
    /// Every one-argument native call goes through here: it gets UnityPlayer.currentActivity and
    /// calls the named Java method with one string; the using blocks release the JNI references
    /// after each call, and a missing method throws on the Java side.
    /// </summary>
    void PozoviEclipse(string imeFunkcije, string parametar)
    {

        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call(imeFunkcije, parametar);
            }
        }
    }





    void OnApplicationPause(bool paused)
    {

        // Before Start has run, resume events are ignored because pauza is still false.
        if (pauza == true)
        {
            if (paused)
            {
            }
            else
            {
                     // Starting the coroutine by name means each resume starts a new copy, so
                     // quick pause and resume cycles can run several checks side by side.
                     StartCoroutine("ProveriInternetVisePutaPoslePauze");
                     // Resuming ends a pending purchase flow as far as pozvanInApp is concerned,
                     // so InAppKupovina's flag lasts only until the app returns.
                     pozvanInApp = false;
                    UpaliZvukZaVideoReklame("asdas");

            }
        }





    }



    /// <summary>
    /// Re-checks connectivity eight times over 15 seconds (1+2+1+2+1+2+1+5), because the network
    /// can report unreachable just after resuming.
    /// </summary>
    IEnumerator ProveriInternetVisePutaPoslePauze()
    {
        yield return new WaitForSeconds(1);
        ProveriNet();
        yield return new WaitForSeconds(2);
        ProveriNet();
        yield return new WaitForSeconds(1);
        ProveriNet();
        yield return new WaitForSeconds(2);
        ProveriNet();
        yield return new WaitForSeconds(1);
        ProveriNet();
        yield return new WaitForSeconds(2);
        ProveriNet();
        yield return new WaitForSeconds(1);
        ProveriNet();
        yield return new WaitForSeconds(5);
        ProveriNet();
    }




    //---------- Za otvaranje i open extern app-------------


    public void OpenExtern(string bundleID)
    {

        // References are disposed by hand here instead of with using blocks; the disposal steps
        // after the try block run whether or not launching succeeded.
        Constants.moguNotifikacije = false;

        AndroidJavaClass cls_unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_activity = cls_unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject PackageManager = obj_activity.Call<AndroidJavaObject>("getPackageManager");
        Debug.Log(" ********LaunchOtherApp ");
        AndroidJavaObject launchIntent = null;
        //if the app is installed, no errors. Else, doesn't do anything
        try
        {
            // getLaunchIntentForPackage returns null for a package that is not installed;
            // startActivity then throws, and the catch block only logs the error, so nothing
            // opens.
            launchIntent = PackageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
            obj_activity.Call("startActivity", launchIntent);
        }
        catch (System.Exception ex)
        {
            Debug.Log("exception" + ex.Message);

        }
        if (launchIntent != null) launchIntent.Dispose();
        PackageManager.Dispose();
        obj_activity.Dispose();
        cls_unityPlayer.Dispose();
    }





    //--------------------------------------CLAUD ------------------------



    public void SnimiFajloveSaClauda()
    {

        // The count is taken 5 seconds later rather than at once, giving the files time to appear.
        StartCoroutine("ProveriPosleUcitavanja");

    }

    IEnumerator ProveriPosleUcitavanja()
    {

        // Waits in scaled time, so with Time.timeScale at 0 the count is delayed indefinitely.
        yield return new WaitForSeconds(5.0f);

        ProveriBrojSnimljenihFajlova();

    }



    public void SnimljeniSuFajloviSaClauda(string arg)
    {
        // Same count as after the delay, taken immediately when the files are reported saved.
        ProveriBrojSnimljenihFajlova();
    }



    public void ProveriBrojSnimljenihFajlova(){

        // Probes playerInfo1.dat, playerInfo2.dat, and so on, stopping at the first missing
        // number: if files 1 to 3 exist, the first call ends with brojFajlova 4 and brojNadjenih
        // 3, and a later call starts at file 4.
        while (File.Exists(Application.persistentDataPath + "/playerInfo" + brojFajlova + ".dat"))
        {
            brojFajlova++;
            brojNadjenih ++;
        }


        Debug.Log("Broj nadjenih fajlova je " + brojNadjenih);


        // The stored count is the running total across calls, not a fresh recount of the folder.
        PlayerPrefs.SetInt("brojSacuvanihProgresa", brojNadjenih);

    }




    public void PozoviAutosave(){
        
    }


    public void UspesnoSnimljenoNaClaud(string arg){

        // Callback names differ from the messages sent: this one forwards UspesnoSnimljenoNaClaud,
        // and the others map to GreskaUSnimanjuNaClaud and ProveriNetIliClaud.
        if (GameObject.Find("ScreenFlowController") != null)
        {
            GameObject.Find("ScreenFlowController").SendMessage("UspesnoSnimljenoNaClaud");
        }
    }

    public void GreskaUSnimanju(string arg){

        if (GameObject.Find("ScreenFlowController") != null)
        {
            GameObject.Find("ScreenFlowController").SendMessage("GreskaUSnimanjuNaClaud");
        }
    }


    public void NijeDostupanClaud(string arg){

        if (GameObject.Find("ScreenFlowController") != null)
        {
            GameObject.Find("ScreenFlowController").SendMessage("ProveriNetIliClaud");
        }


    }



    //-------------------------------------Native AD ---------------------------------------


    public void SkloniNativeAd(string arg){ //Ovde ne dolazi nigde, to je samo da iz java ne trazi da se pozove

    }

    public void OtvoriNativeAd(){

        // Opens the ad through RazneFunkcije with notifications left enabled.
        RazneFunkcije("nativeAd", true);

        Debug.Log("PozoviNative Ad u UNity");

    }



    void PodesiPutanjeZaNativeAd(){

        // Creates the folder under persistentDataPath before writing; CreateDirectory is skipped
        // when it already exists.
        if(!Directory.Exists(Application.persistentDataPath + "/NativeAdImage")) {
            Directory.CreateDirectory(Application.persistentDataPath + "/NativeAdImage");
        }



 
            Texture2D texture;
            byte[] data;

            // Encode texture into PNG
            texture = new Texture2D(256, 256, TextureFormat.RGB24, false);
            // A newly created 256x256 RGB24 texture is encoded to PNG, and WriteAllBytes replaces
            // any file at the path, so every qualifying Start rewrites it.
            data = texture.EncodeToPNG();
            File.WriteAllBytes( Constants.putanjaDoLogoa, data); //150x150 se dodaje


        // The native side receives only the file path from Constants, and this must run after the
        // file exists.
        PozoviEclipse("PodesiPutanjeZaNativeAd", Constants.putanjaDoLogoa);

    }




    public void UcitanNativeAd(string arg){

        // Only "ima" marks the ad as loaded; any other reply clears the flag.
        if(arg=="ima"){
            Constants.imaNativeAd = true;
        }
        else{
            Constants.imaNativeAd = false;
        }
    }


    public void PodesiAdTitle(string arg){
        // Text fields are stored as received; the ad is shown from the Constants values written by
        // these setters.
        Constants.adtitle = arg;
    }

    public void PodesiCallToAction(string arg){
        Constants.adCalltoAction = arg;
    }

    public void PodesiAdChoiceUrl(string arg){
        Constants.adAdChoiceUrl = arg;
    }

    public void PodesiDescription(string arg){
        Constants.adDescription = arg;
    }


      
     


    //----------------- Native AD Mini Games BUTTON------------------

    public void OtvoriNativeAdMiniGames(){
       // Opens the mini-games ad variant with notifications left enabled.
       RazneFunkcije("nativeAdMiniGames", true);
        Debug.Log("PozoviNative Ad MiniGames u UNity");
    }


    void PodesiPutanjeZaNativeAdMiniGames(){

        // Same steps as the main native ad, but with its own folder, Constants path and native
        // method name.
        if(!Directory.Exists(Application.persistentDataPath + "/NativeAdImageMiniGames")) {
            Directory.CreateDirectory(Application.persistentDataPath + "/NativeAdImageMiniGames");
        }



        Texture2D texture;
        byte[] data;

        // Encode texture into PNG
        texture = new Texture2D(256, 256, TextureFormat.RGB24, false);
        data = texture.EncodeToPNG();
        File.WriteAllBytes( Constants.putanjaDoLogoaMiniGames, data); //150x150 se dodaje


        PozoviEclipse("PodesiPutanjeZaNativeAdMiniGames", Constants.putanjaDoLogoaMiniGames);

    }





    public void UcitanNativeAdMiniGames(string arg){

        // Only "ima" marks the mini-games ad as loaded.
        if(arg=="ima"){
            Constants.imaNativeAdMiniGames = true;
        }
        else{
            Constants.imaNativeAdMiniGames = false;
        }
    }


    public void PodesiAdTitleMiniGames(string arg){
        // Each mini-games setter fills its own Constants field, separate from the main ad fields.
        Constants.adtitleMiniGames = arg;
    }

    public void PodesiCallToActionMiniGames(string arg){
        Constants.adCalltoActionMiniGames = arg;
    }

    public void PodesiAdChoiceUrlMiniGames(string arg){
        Constants.adAdChoiceUrlMiniGames = arg;
    }

    public void PodesiDescriptionMiniGames(string arg){
        Constants.adDescriptionMiniGames = arg;
    }









    //----------------- Native AD Lista ------------------

    public void OtvoriNativeAdLista(){
        // Opens the list ad variant with notifications left enabled.
        RazneFunkcije("nativeAdLista", true);
        Debug.Log("PozoviNative Ad Lista u UNity");
    }


    void PodesiPutanjeZaNativeAdLista(){

        // Third copy of the folder, file and path steps, using the list-specific path constant and
        // native method.
        if(!Directory.Exists(Application.persistentDataPath + "/NativeAdImageLista")) {
            Directory.CreateDirectory(Application.persistentDataPath + "/NativeAdImageLista");
        }



        Texture2D texture;
        byte[] data;

        // Encode texture into PNG
        texture = new Texture2D(256, 256, TextureFormat.RGB24, false);
        data = texture.EncodeToPNG();
        File.WriteAllBytes( Constants.putanjaDoLogoaLista, data); //150x150 se dodaje


        PozoviEclipse("PodesiPutanjeZaNativeAdLista", Constants.putanjaDoLogoaLista);

    }





    public void UcitanNativeAdLista(string arg){

        // Only "ima" marks the list ad as loaded.
        if(arg=="ima"){
            Constants.imaNativeAdLista = true;
        }
        else{
            Constants.imaNativeAdLista = false;
        }
    }


    public void PodesiAdTitleLista(string arg){
        // List ad texts are kept in separate Constants fields so the variants do not overwrite
        // each other.
        Constants.adtitleLista = arg;
    }

    public void PodesiCallToActionLista(string arg){
        Constants.adCalltoActionLista = arg;
    }

    public void PodesiAdChoiceUrlLista(string arg){
        Constants.adAdChoiceUrlLista = arg;
    }

    public void PodesiDescriptionLista(string arg){
        Constants.adDescriptionLista = arg;
    }








    //--------------------------------Native Ad Interstitial ------------------------


    public void SkloniNativeAdInterstitial(string arg){ //Ovde ne dolazi nigde, to je samo da iz java ne trazi da se pozove

    }

    public void OtvoriNativeAdInterstitial(){

        // Opens the interstitial variant with notifications left enabled.
        RazneFunkcije("nativeAdInterstitial", true);

        Debug.Log("PozoviNative Ad MiniGames u UNity");
    }



    void PodesiPutanjeZaNativeAdInterstitial(){

        if (!Directory.Exists(Application.persistentDataPath + "/NativeInterstital")) {
            Directory.CreateDirectory(Application.persistentDataPath + "/NativeInterstital");
        }


        Texture2D texture;
        byte[] data;

        // Encode texture into PNG
        texture = new Texture2D(256, 256, TextureFormat.RGB24, false);
        data = texture.EncodeToPNG();
        File.WriteAllBytes(Constants.putanjaDoLogoaInterstitial, data); //150x150 se dodaje


        // A second, 2x2 texture is written to the image path next to the 256x256 logo.
        Texture2D img = new Texture2D(2, 2, TextureFormat.RGB24, false);
        File.WriteAllBytes(Constants.putanjaDoSlikeInterstitial, img.EncodeToPNG()); //150x150 se dodaje



        // Both file paths go to the native side in one two-argument call, so PozoviEclipse cannot
        // be used here.
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call(

                    "PodesiPutanjeZaNativeAdInterstitial",
                    Constants.putanjaDoLogoaInterstitial,
                    Constants.putanjaDoSlikeInterstitial


                    );
            }
        }

    }


    //za slike za native ad inter
    public void UcitajPonovoNativeAdInterstitial()
    {

        // Sends the same two paths again without rewriting the files, so it must run after
        // PodesiPutanjeZaNativeAdInterstitial has created them.
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call(

                    "PodesiPutanjeZaNativeAdInterstitial",
                    Constants.putanjaDoLogoaInterstitial,
                    Constants.putanjaDoSlikeInterstitial

                    );
            }
        }
    }




    public void UcitanNativeAdInterstitial(string arg)
    {

        // A reply other than "ima" clears both the availability flag and the logo flag, so an
        // unavailable ad never keeps a logo visible.
        if (arg == "ima")
        {
            Constants.imaNativeAdInterstitial = true;
        }
        else
        {
            Constants.imaNativeAdInterstitial = false;
            Constants.prikaziLogoAdInterstitial = false;

        }
    }


    public void LogoZaNativeInterstitial(string arg)
    {
        // Only "skloni" hides the logo; any other value shows it.
        if (arg == "skloni")
        {
            Constants.prikaziLogoAdInterstitial = false;
        }
        else {
            Constants.prikaziLogoAdInterstitial = true;
        }

    }



    public void PodesiAdTitleInterstitial(string arg)
    {
        // These texts feed ProveriDaLiImaNativeInterstitial, which needs the title, the call to
        // action and the description to be non-empty before the in-game interstitial is used.
        Constants.adtitleInterstitial = arg;
    }

    public void PodesiCallToActionInterstitial(string arg)
    {
        Constants.adCalltoActionInterstitial = arg;
    }

    public void PodesiAdChoiceUrlInterstitial(string arg)
    {
        Constants.adAdChoiceUrlInterstitial = arg;
    }

    public void PodesiDescriptionInterstitial(string arg)
    {
        Constants.adDescriptionInterstitial = arg;
    }










    //-------------------------------- MIKROFON -------------------------------------






    public void ImaPermisiju(string arg)
    {

        // Only logs the reported permission; the microphone case changes no state.
        Debug.Log("ImaPermisiju: " + arg);

        if (arg == "microphone")
        {
        }


    }























    //-------------------------------- FRIENDS -------------------------------------





    public void AskForCode(string arg)
    {
        // The argument is ignored; the sent text depends only on the stored language.
        string text = ReturnAskForCodeTextShare();
        PozoviEclipse("AskFriendsForCode", text);
    }






    public void ShareCode(string arg)
    {
        // Every "[CODE]" placeholder in the localised text is replaced with the received code
        // before sharing.
        string text = ReturnShareCodeText();
        text = text.Replace("[CODE]", arg);
        PozoviEclipse("ShareMyCode", text);
    }


    string ReturnShareCodeText()
    {


        // Language keys are matched exactly; a missing key, "Engleski" or any language without a
        // case (Holandski has none here) falls to the English default.
        string text = PlayerPrefs.GetString("jezik", "Engleski");

        switch (text)
        {

            case "Arapski":


                return "مرحبا! هذا رمز لإلغاء قفل الصندوق المميز في القط المتكلم كيم: لعبة القط! [CODE]  استخدمه الآن، الرمز متاح لمدة ساعة فقط!  http://share.example/game";

                break;

            case "Kineski":

                return "嘿！此处有个解锁会说话的吉米猫高级宝箱！[CODE]，现在使用它，仅在一小时内有效。 http://share.example/game";

                break;

            case "Hrvatski":

                return "Hej! Evo koda za otključavanje Premium kovčega u igri Kimi Mačka Koja Priča. [CODE] Iskoristi ga odmah, biće aktivan samo 1 sat! http://share.example/game";

                break;

            case "Francuski":

                return "Salut! Voici un code pour débloquer le Coffre Premium dans le jeu Puhuva Kissa Kimmy! [CODE] Utilisez-le maintenant, il ne sera actif que pendant 1 heure! http://share.example/game";

                break;

            case "Nemacki":

                return "Hey! Hier ist ein Code, um die Prämiums-Kiste im Sprechende Katze Kimmy freizuschalten! [CODE] Verwende ihn jetzt, denn er wird nur für 1 Stunde aktiv sein! http://share.example/game";

                break;

            case "Indonezanski":

                return "Hei! Berikut kode untuk membuka peti Premium dalam game Kucing Berbicara Kimmy [CODE] sekarang juga, karena kode ini hanya aktif untuk 1 jam saja! http://share.example/game";

                break;

            case "Malezijski":

                return "Hai! Ini adalah kod untuk membuka kunci Peti premium dalam permainanKucing Berbicara Kimmy! [CODE] Gunakannya sekarang, ia hanya aktif selama 1 jam sahaja! http://share.example/game";

                break;

            case "Portugalski":

                return "Olá! Aqui está um código para desbloquear a Arca Premium no jogo Gatinho Falante Kimmy! [CODE] Usa-o agora. Estará ativo apenas durante 1 hora! http://share.example/game";

                break;

            case "Ruski":

                return "Эй! Вот код, который даст тебе Премиальный сундук в игре Говорящий Кот Кими! [CODE] Используй его сейчас, так как он будет активен всего 1 час! http://share.example/game";

                break;

            case "Srpski":

                return "Ehej! Postoji kod za otključavanje Premijum kovčega u igri Macka Koja Prica Kimi! [CODE] Iskoristi ga sada, biće aktivan u narednih sat vremena! http://share.example/game";

                break;

            case "Spanski":

                return "¡Oye! ¡Aquí tienes un código para desbloquear el Cofre premium en el juego de Gata Que Habla Kimmy! [CODE] Úsalo ya, ¡solo estará activo durante 1 hora! http://share.example/game";

                break;

            case "Tajlandski":

                return "สวัสดี! นี่คือรหัสเพื่อปลดล็อกกล่องพรีเมียมในเกมเกมแมวพูดได้ Kimmy! [CODE] ใช้มันตอนนี้เลย เพราะมันจะสามารถใช้งานได้ภายในเวลา 1 ชั่วโมงเท่านั้น! http://share.example/game";

                break;

            case "Turski":

                return "Selam, Konuşan Kedi Kimmy Premium sandığını açmak için kodun burada! [CODE] Şimdi kullan, sadece 1 saatliğine kullanılabilir olacak! http://share.example/game";

                break;

            case "Vijetnamski":

                return "Xin chào! Đây là mã để mở khóa Ngực cao cấp trong trò chơi Con Mèo Biết Nói Kimmy [CODE] Sử dụng ngay, mã này sẽ chỉ có hiệu lực trong vòng 1 giờ! http://share.example/game";

                break;

            default:

                return "Hey! Here is a code to unlock the Premium chest in My Talking Cat Kimmy game! [CODE] Use it now, it will be active for only 1 hour! http://share.example/game";
        }







    }




    string ReturnAskForCodeTextShare()
    {
        // Same language lookup as ReturnShareCodeText, but these texts have no "[CODE]"
        // placeholder and this switch includes a Holandski case.
        string text = PlayerPrefs.GetString("jezik", "Engleski");

        switch (text)
        {

            case "Arapski":

                return "مرحبا شباب! أحتاج مساعدتك لفتح صندوق مميز في لعبة القط المتكلم كيم: لعبة القط. الرجاء ارسال لي الرمز، من فضلك؟ http://share.example/game";

                break;

            case "Kineski":

                return "嘿，伙伴们!我需要您帮忙解锁会说话的吉米猫游戏中的高级宝箱。您能发送我代码吗？ http://share.example/game";

                break;

            case "Hrvatski":

                return "Hej društvo! Potrebna mi je vaša pomoć da otključam Premium kovčeg u igri Kimi Mačka Koja Priča. Možete li mi poslati kod, molim vaaaas? http://share.example/game";

                break;

            case "Holandski":

                return "Hoi allemaal! Ik heb jullie hulp nodig om de Extra kist in Pratende Kat Kimmy te ontsluiten. Kun je me alsjeblieft de code sturen? http://share.example/game";

                break;

            case "Francuski":

                return "Salut les gars! J'ai besoin de votre aide pour débloquer le Coffre Premium dans le jeu Puhuva Kissa Kimmy. Pouvez-vous, s'il vous plaît, envoyez-moi le code? http://share.example/game";

                break;

            case "Nemacki":
                return "Hey Leute! Ich brauche eure Hilfe, um  Prämium-Kiste in Sprechende Katze Kimmy freizuschalten. Könnt ihr mir bitte, bitteeee den Code schicken? http://share.example/game";
                break;

            case "Indonezanski":

                return "Hai! Aku perlu bantuanmu untuk membuka Peti premium dalam game Kucing Berbicara Kimmy. Bisa tolongggg kirimi aku kodenya? http://share.example/game";

                break;

            case "Malezijski":

                return "Hai! Saya perlukan bantuan anda untuk membuka kunci Premium Chest dalam permainan Kucing Berbicara Kimmy. Tolong hantarkan kod kepada saya, bolehhhhhhhh? http://share.example/game";

                break;

            case "Portugalski":

                return "Olá gente! Preciso da vossa ajuda para desbloquear Arca Premium no jogo Gatinho Falante Kimmy. Podem enviar-me o código, por favor? http://share.example/game";

                break;

            case "Ruski":

                return "Привет, ребята! Мне нужна ваша помощь, чтобы открыть Премиальный сундук в Говорящий Кот Кими игре. Не могли бы вы, пожалуйста, прислать мне код? Пожааалуйста. http://share.example/game ";

                break;

            case "Srpski":

                return "Društvo, treba mi vaša pomoć da otključam Premijum kovčeg u igrici Macka Koja Prica Kimi. Je l' možete da mi pošaljete kod, mooooolim vas? http://share.example/game";

                break;

            case "Spanski":

                return "¡Chicos! Necesito su ayuda para desbloquear Cofre premium en el juego Gata Que Habla Kimmy. ¿Por favoooor, me pueden mandar el código? http://share.example/game";

                break;

            case "Tajlandski":

                return "สวัสดีทุกคน! ฉันต้องให้พวกเธอช่วยปลดล็อก กล่องพรีเมียม ในเกม เกมแมวพูดได้ Kimmy เธอช่วยส่งรหัสให้ฉันหน่อยได้ไหม ช่วยหน่อยน้าาาา http://share.example/game";

                break;

            case "Turski":

                return "Selam arkadaşlar! Konuşan Kedi Kimmy içerisindeki Premium sandık eşyasını açmak için yardımınıza ihtiyacım var. Bana lütfen kodu gönderebilirmisiniz, lütfen? http://share.example/game";

                break;

            case "Vijetnamski":

                return "Xin chào! Tôi cần bạn giúp để mở khoá Ngực cao cấp trong trò chơi Con Mèo Biết Nói Kimmy. Bạn có thể gửi mã cho tôi được không? http://share.example/game";

                break;

            default:

                return "Hey guys! I need your help to unlock the Premium chest in My Talking Cat Kimmy game. Can you please send me the code, pleaseeee? http://share.example/game";
        }
    }









}

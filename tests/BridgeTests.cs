/*
 * Drives Komunikacija as the phone's side would: each test sends typed "send Komunikacija" lines
 * through Game.Run, lets game time pass with Host.Wait, and then checks Constants, PlayerPrefs,
 * the scene and the Android calls that Host recorded. Every test starts from the base
 * constructor's reset, with the host cleared, prefs deleted and statics restored. It then boots
 * with Boot or StartToMainScene before sending anything, because the messages need the loaded
 * Komunikacija object. Several checks depend on order, for example a purchase before an ad
 * request, or a stored A/B choice before a new one.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The messages the phone's Java side sends to Komunikacija, and the calls it makes to the phone.
public class BridgeTests : GameTest
{
    /// <summary>
    /// Runs one frame after loading so the first scene's start-up code runs before the first
    /// message. Unlike StartToMainScene it does not wait the 4 seconds, so the main scene (build
    /// index 3) is not yet up.
    /// </summary>
    static void Boot()
    {
        Host.LoadFirstScene();
        Host.Frame();
    }

    /// <summary>
    /// The argument defaults to "sss" for messages sent without one. Text with spaces reaches the
    /// method whole, as the toast test's "ToastujPoruku(No internet)" expects.
    /// </summary>
    static void Send(string method, string arg = "sss") => Do("send Komunikacija " + method + " " + arg);

    /// <summary>
    /// The match is exact, so the expected text must repeat the recorded format, including ", "
    /// between two arguments, as in "ShareSlikeTW(slika.png, Engleski)".
    /// </summary>
    static bool Called(string call) => Host.AndroidCalls.Contains(call);

    // Settings from the phone
    [Fact]
    public void SettingsFromThePhoneReachTheGame()
    {
        Boot();
        Send("PosaljiTrenutnuVerzijuIgre", "2.4.1");
        Send("TrenutnaVerzijaIgre", "24");
        Send("PodesiZaTestiranje", "levelUpNaDugme");
        Send("PodesavamABTest", "atest");
        Send("PodesiZaIphoneX");
        Send("PodesiKojuSobuUpaliti", "kuhinjaSoba");
        Send("PodesiRateDijalog", "moze");
        Send("PodesiJezik", "Srpski");

        // The asserts follow the messages above in order. The one exception is the 1600 coins,
        // which come from the "atest" answer, the same value as the first row of the next theory.
        Assert.Equal("2.4.1", Constants.gameVersionNumber);
        Assert.Equal(24, Constants.trenutnaVerzijaIgre);
        Assert.True(Constants.omoguciLevelUpNaDugme);
        Assert.True(Constants.ATest);
        Assert.Equal(1600, PlayerPrefs.GetInt("brojKoina"));
        Assert.True(Constants.iphoneX);
        Assert.True(Constants.upaliKuhinjuSobuIzNotif);
        Assert.True(Constants.noviRateDijalog);
        Assert.Equal("Srpski", PlayerPrefs.GetString("jezik"));
    }

    /// <summary>
    /// Each row pairs an A/B test name with the expected starting balances and with index 2 of each
    /// shop table. The unknown name "nepoznat" gets 0 coins and 0 diamonds but the same shop values
    /// as "btest", 1200 and 50.
    /// </summary>
    [Theory]
    [InlineData("atest", 1600, 80, 5000, 200)]
    [InlineData("btest", 700, 150, 1200, 50)]
    [InlineData("nepoznat", 0, 0, 1200, 50)]
    public void FirstAbTestSetsTheStartingCoinsDiamondsAndShopTable(string test, int coins, int diamonds, int coinPack1, int diamondPack1)
    {
        Boot();
        Send("PodesavamABTest", test);

        Assert.Equal(coins, PlayerPrefs.GetInt("brojKoina"));
        Assert.Equal(diamonds, PlayerPrefs.GetInt("numberOfDiamonds"));
        Assert.Equal(coinPack1, Constants.dobitakCoinShop[2]);
        Assert.Equal(diamondPack1, Constants.dobitakDiamondsShop[2]);
    }

    [Fact]
    public void LaterAbTestKeepsTheFirstChoiceAndThePlayersCoins()
    {
        // These prefs, set before Boot, make the start look like a later launch with "btest"
        // already chosen and 35 coins. The "atest" message that follows must therefore change
        // neither the choice nor the balance.
        PlayerPrefs.SetString("PodesavamABTest", "ssss");
        PlayerPrefs.SetString("kojiTestJeIzabran", "btest");
        PlayerPrefs.SetInt("brojKoina", 35);
        Boot();
        Send("PodesavamABTest", "atest");

        Assert.True(Constants.BTest);
        Assert.False(Constants.ATest);
        Assert.Equal(35, PlayerPrefs.GetInt("brojKoina"));
        // Assert.Equal on two arrays compares their elements, so this checks that the shop table
        // holds the B values, not that both names point to one array.
        Assert.Equal(Constants.dobitakCoinShopB, Constants.dobitakCoinShop);
    }

    [Fact]
    public void LanguageFromThePhoneIsKeptOnlyOnFirstInstallAndTheMainSceneWaitsForThePhone()
    {
        Boot();
        Send("PodesiJezik", "Srpski");
        // The 4 seconds would normally be enough for the main scene to load. Build index 3 not
        // being active shows the boot scene still waits for UpaliIgru.
        Host.Wait(4);
        Assert.NotEqual(3, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);

        // A second language arrives before the start signal. The final assert expects the first
        // one, "Srpski", to stay stored.
        Send("PodesiJezik", "Engleski");
        Send("UpaliIgru", "pali");
        Host.Wait(1);

        Assert.Equal("Srpski", PlayerPrefs.GetString("jezik"));
        Assert.Equal(3, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }

    // Interstitials
    [Fact]
    public void InterstitialIsAskedFromThePhone()
    {
        Boot();
        Send("PrikaziInterstitalReklamu", "starjump");

        // Asking for an interstitial also turns moguNotifikacije off.
        Assert.True(Called("ChartboostReklama(starjump)"));
        Assert.False(Constants.moguNotifikacije);
    }

    [Fact]
    public void InterstitialIsShownAtMostOnceIn30Seconds()
    {
        // Traced timing: "a" goes through and PrikazaoInterstitialReklamu marks it shown. "b"
        // comes 29 s later and is refused. "c" comes at 30.1 s and goes through, so the gap must
        // exceed 30 seconds.
        Boot();
        Send("PrikaziInterstitalReklamu", "a");
        Send("PrikazaoInterstitialReklamu");
        Host.Wait(29);
        Send("PrikaziInterstitalReklamu", "b");
        Host.Wait(1.1f);
        Send("PrikaziInterstitalReklamu", "c");

        Assert.True(Called("ChartboostReklama(a)"));
        Assert.False(Called("ChartboostReklama(b)"));
        Assert.True(Called("ChartboostReklama(c)"));
    }

    [Theory]
    [InlineData("PrikaziInterstitalReklamu")]
    [InlineData("ReklamePosleChartboost")]
    public void NoInterstitialAfterAPurchase(string request)
    {
        // KupioInApp comes first so the purchase is recorded before the ad request. The check
        // matches any call ending in "(drawlines)", which covers both the direct and the fallback
        // interstitial call.
        Boot();
        Send("KupioInApp", "PaketKoini1");
        Send(request, "drawlines");

        Assert.DoesNotContain(Host.AndroidCalls, call => call.EndsWith("(drawlines)"));
    }

    [Fact]
    public void AfterChartboostTheNativeInterstitialIsShownWhenLoadedElseThePhonesAd()
    {
        Boot();
        // With no native ad loaded yet, the request falls through to the phone's own ad call,
        // Reklame(prvi).
        Send("ReklamePosleChartboost", "prvi");
        Assert.True(Called("Reklame(prvi)"));

        // Once a native interstitial is reported loaded and its texts are set, neither "drugi" nor
        // the later "treci" request is expected to reach the phone.
        Send("UcitanNativeAdInterstitial", "ima");
        Send("PodesiAdTitleInterstitial", "Title");
        Send("PodesiCallToActionInterstitial", "Install");
        Send("PodesiDescriptionInterstitial", "Text");
        Send("ReklamePosleChartboost", "drugi");
        Send("PrikaziInterstitalReklamu", "treci");

        Assert.False(Called("Reklame(drugi)"));
        Komunikacija bridge = Find<Komunikacija>("Komunikacija");
        // Either the native interstitial view or its dialog variant counts as shown.
        Assert.True(bridge.nativeAdInterstitial.activeSelf || bridge.nativeAdInterstitialDialog.activeSelf);
        Assert.False(Called("ChartboostReklama(treci)"));
    }

    // Video ads
    [Fact]
    public void VideoAdIsCheckedInTheMainSceneThenPlayedWithTheSoundOff()
    {
        // Reaching the main scene alone is enough to trigger the video availability check. It is
        // sent with the default "sss" argument.
        StartToMainScene();
        Assert.True(Called("ProveraVideoReklama(sss)"));
        Send("ProverioVideoReklame", "ima");
        Assert.True(Constants.imaVideoReklame);

        // The video type is forwarded unchanged and also builds the start event name, here
        // rw_hrana_start. Muting sets AudioListener.volume to 0, and UpaliZvukZaVideoReklame sets
        // it back to 1.
        Send("PustiVideoReklame", "hrana");
        Send("UgasiZvukZaVideoReklame");
        Assert.True(Called("PustiVideoReklame(hrana)"));
        Assert.True(Called("LogujFlurryDogadjaj(rw_hrana_start)"));
        Assert.Equal(0, AudioListener.volume);

        Send("UpaliZvukZaVideoReklame");
        Assert.Equal(1, AudioListener.volume);
    }

    [Theory]
    [InlineData(1, 1)]
    [InlineData(0, 0)]
    public void SoundComesBackAfterTheVideoOnlyWhenMusicIsOn(int musicOn, float volumeAfter)
    {
        // Both prefs are set before Boot so start-up reads them. After pause and resume the volume
        // comes back as the MuzikaOn value: 1 gives 1, and 0 leaves it at 0.
        PlayerPrefs.SetString("PrviPut", "sad");
        PlayerPrefs.SetInt("MuzikaOn", musicOn);
        Boot();
        Send("UgasiZvukZaVideoReklame");
        Assert.Equal(0, AudioListener.volume);

        Do("pause", "resume");
        Assert.Equal(volumeAfter, AudioListener.volume);
    }

    /// <summary>
    /// An overload of the base Open(int) that takes a name. Scene finds the screen even while it is
    /// inactive, and switching it on lets the reward handler find its target.
    /// </summary>
    static GameObject Open(string name)
    {
        GameObject screen = Scene(name);
        screen.SetActive(true);
        return screen;
    }

    /// <summary>
    /// Each row gives the video type, the screen opened before the video and the expected done
    /// event. The null event for "dressupbestlook" means no event is checked for that type.
    /// </summary>
    [Theory]
    [InlineData("hrana", "Refrigerator Shop", "rw_hrana_done")]
    [InlineData("dressup", "2.DressUp", "rw_dressup_done")]
    [InlineData("dressupbestlook", "24.BestLookRewardDialog", null)]
    [InlineData("skipsleep", "Kuce_Export_V1", "rw_skip_sleep_done")]
    [InlineData("kutija", "Kuce_Export_V1", "rw_kutija_done")]
    [InlineData("tocakSrece", "WheelOfFortune", "rw_spin_again_done")]
    [InlineData("levelUP", "9.LevelUpDialog", "rw_level_up_done")]
    [InlineData("totiredDijalog", "7.ToTiredDialog", "rw_skip_sleep_dialog_done")]
    public void VideoRewardGoesToTheScreenOfItsType(string type, string screen, string doneEvent)
    {
        StartToMainScene();
        // All four need flags start as true, so a reward shows up as its flag turning false.
        Constants.gledajVideoZaHranu = Constants.gledajVideoZaOdecu = Constants.umoranJe = Constants.spavaAvatar = true;
        Open(screen);
        // The spin button is hidden first so that finding it again afterwards proves the wheel
        // reward.
        if (type == "tocakSrece") GameObject.Find("SpinButton").SetActive(false);
        // A coin snapshot for the two types rewarded in coins: "dressupbestlook" must add exactly
        // nagradaZaNajboljiIzgled, and "levelUP" only needs any increase.
        int coins = Constants.brojKoina;
        Send("PustiVideoReklame", type);
        Send("OdgledaoVideoReklame");

        // Picks, for each type, the state change that proves its reward. For example, "skipsleep"
        // needs spavaAvatar cleared and Energija at 100. The default arm covers "totiredDijalog".
        bool rewarded = type switch
        {
            "hrana" => !Constants.gledajVideoZaHranu,
            "dressup" => !Constants.gledajVideoZaOdecu,
            "dressupbestlook" => Constants.brojKoina == coins + Constants.nagradaZaNajboljiIzgled,
            "skipsleep" => !Constants.spavaAvatar && PlayerPrefs.GetInt("Energija") == 100,
            "kutija" => Constants.wheelOfFortuneActive && Constants.pustenVideoNaKutiju,
            "tocakSrece" => GameObject.Find("SpinButton") != null,
            "levelUP" => Constants.brojKoina > coins,
            _ => !Constants.umoranJe,
        };
        Assert.True(rewarded);
        if (doneEvent != null) Assert.True(Called("LogujFlurryDogadjaj(" + doneEvent + ")"));
    }

    /// <summary>
    /// Each row gives a mini-game's build index, the object that must be active to take the reward,
    /// and the done event.
    /// </summary>
    [Theory]
    [InlineData(4, "MenuFailed", "rw_mini_games_juicysplash_done")]
    [InlineData(5, "SelectLevelManualy", "rw_mini_games_drawlines_done")]
    [InlineData(6, "StackJumpHolder", "rw_mini_games_starjump_done")]
    [InlineData(7, "HolderTapTheColor", "rw_mini_games_colorswitch_done")]
    [InlineData(8, "Kontrola", "rw_mini_games_clashofpets_done")]
    [InlineData(9, "TowerHolder", "rw_mini_games_tower_done")]
    [InlineData(11, "EkraniMajmuni", "rw_mini_games_catchthecake_done")]
    public void MiniGameVideoRewardGoesToTheScreenOfTheLoadedScene(int scene, string receiver, string doneEvent)
    {
        StartToMainScene();
        // The scene is loaded directly, and one frame runs so its objects exist before Open looks
        // for the receiver.
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        Host.Frame();
        Open(receiver);
        // The printed log is cleared so the last assert only judges lines from this reward,
        // failing on "no receiver" or on any exception.
        Host.Printed.Clear();
        Send("PustiVideoReklame", "minigames");
        Send("OdgledaoVideoReklame");

        Assert.True(Called("LogujFlurryDogadjaj(" + doneEvent + ")"));
        Assert.DoesNotContain(Host.Printed, line => line.Contains("no receiver") || line.Contains("Exception"));
    }

    // In-app purchases
    [Fact]
    public void InAppPricesComeFromThePhoneAndAPurchaseIsAskedFromIt()
    {
        Boot();
        // Prices are kept as the exact strings the phone sends, including the comma decimal and
        // the currency sign.
        Send("PaketKoini1", "2,49 €");
        Send("CenaSpecialOfferDijamanti", "5,99 €");
        Send("InAppKupovina", "PaketKoini1");

        Assert.Equal("2,49 €", Constants.paketC1);
        Assert.Equal("5,99 €", Constants.cenaSpecialOfferD);
        // InAppKupovina is forwarded as a consumable purchase, and notifications are turned off
        // while it runs.
        Assert.True(Called("KupiConsumableInApp(PaketKoini1)"));
        Assert.False(Constants.moguNotifikacije);
    }

    [Fact]
    public void CompletedPurchaseGivesTheDiamondsShowsTheRewardAndBlocksAds()
    {
        Boot();
        Send("PodesavamABTest", "atest");
        // "atest" starts the player with 80 diamonds, and the 4 s wait brings up the main scene
        // where the RewardDialog lives. PaketDijamanti2 adds 550, so the balance expected is 80 +
        // 550 = 630.
        Host.Wait(4);
        Send("KupioInApp", "PaketDijamanti2");

        Assert.Equal(80 + 550, PlayerPrefs.GetInt("numberOfDiamonds"));
        Assert.True(GameObject.Find("RewardDialog"));
        Assert.Equal("+ 550", GameObject.Find("RewardAmount").GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(GameObject.Find("RewardDiamondIcon"));
        Assert.True(PlayerPrefs.HasKey("BlokirajReklame"));
        Assert.True(Called("LogujFlurryDogadjaj(Inapp_550_diamonds_4_99_purchased)"));
    }

    [Theory]
    [InlineData("atest", "PaketKoini1", true, 5000)]
    [InlineData("btest", "PaketKoini5", true, 60200)]
    [InlineData("atest", "SpecialOfferKoini", true, 25000)]
    [InlineData("btest", "PaketDijamanti3", false, 350)]
    [InlineData("atest", "SpecialOfferDijamanti", false, 1000)]
    public void PurchaseRewardFollowsThePackageAndTheAbTest(string test, string package, bool coins, int amount)
    {
        Boot();
        Send("PodesavamABTest", test);
        Host.Wait(4);
        // The balance is snapshotted after the A/B start amounts are applied, so only the
        // package's amount is compared. For example, "btest" with PaketKoini5 expects an increase
        // of 60200.
        int before = coins ? Constants.brojKoina : Constants.brojDijamanata;
        Send("KupioInApp", package);

        Assert.Equal(before + amount, coins ? Constants.brojKoina : Constants.brojDijamanata);
        Assert.Equal("+ " + amount, GameObject.Find("RewardAmount").GetComponent<UnityEngine.UI.Text>().text);
        // Casting a GameObject to bool uses Unity's implicit check, true only when Find returned
        // an active object. So the coin icon must show for coin packages only, and the special
        // offer button must hide only after SpecialOfferDijamanti.
        Assert.Equal(coins, (bool)GameObject.Find("RewardCoinIcon"));
        Assert.Equal(package != "SpecialOfferDijamanti", (bool)GameObject.Find("SpecialOfferButton"));
    }

    // Sharing, rate, toast, analytics, other apps and the code texts
    [Fact]
    public void SharingToastAnalyticsAndRateGoToThePhone()
    {
        Boot();
        Send("FaceShareSlike", "slika.png");
        Send("TwitterShareSlike", "slika.png");
        Send("Toastuj", "No internet");
        Send("LogujFlurryDogadjaj", "more_games_click");
        // RazneFunkcije is called directly rather than sent. With no "jezik" pref stored, the
        // calls that carry a language get "Engleski".
        Find<Komunikacija>("Komunikacija").RazneFunkcije("RateUS", true);

        Assert.True(Called("ShareSlikeFB(slika.png)"));
        Assert.True(Called("ShareSlikeTW(slika.png, Engleski)"));
        Assert.True(Called("ToastujPoruku(No internet)"));
        Assert.True(Called("LogujFlurryDogadjaj(more_games_click)"));
        Assert.True(Called("RazneFunkcije(RateUS, Engleski)"));
        Assert.True(PlayerPrefs.HasKey("Rejtovao"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AnotherAppOpensOnlyWhenInstalled(bool installed)
    {
        Boot();
        // The app is listed as installed before the call, so OpenExtern's check sees it.
        // Notifications are turned off whether or not the activity starts.
        if (installed) Host.InstalledApps.Add("com.mycatemma.virtualpet");
        Find<Komunikacija>("Komunikacija").OpenExtern("com.mycatemma.virtualpet");

        Assert.Equal(installed, Called("startActivity(Intent(com.mycatemma.virtualpet))"));
        Assert.False(Constants.moguNotifikacije);
    }

    [Theory]
    [InlineData(null, "Hey guys! I need your help", "Hey! Here is a code to unlock the Premium chest in My Talking Cat Kimmy game! 4711 Use")]
    [InlineData("Srpski", "Društvo, treba mi vaša pomoć", "Ehej! Postoji kod za otključavanje Premijum kovčega u igri Macka Koja Prica Kimi! 4711 Iskoristi")]
    [InlineData("Nemacki", "Hey Leute!", "Hey! Hier ist ein Code, um die Prämiums-Kiste im Sprechende Katze Kimmy freizuschalten! 4711 Verwende")]
    public void CodeTextsAreInThePlayersLanguage(string language, string askStart, string shareStart)
    {
        // The null row stores no "jezik" pref and expects the English texts. StartsWith is used
        // because the texts continue after the checked start, and the shared code 4711 appears
        // inside the share text.
        if (language != null) PlayerPrefs.SetString("jezik", language);
        Boot();
        Send("AskForCode");
        Send("ShareCode", "4711");

        Assert.Contains(Host.AndroidCalls, call => call.StartsWith("AskFriendsForCode(" + askStart));
        Assert.Contains(Host.AndroidCalls, call => call.StartsWith("ShareMyCode(" + shareStart));
    }

    // Leaderboards
    [Fact]
    public void LeaderboardAsksToSignInWhenNotSignedIn()
    {
        Boot();
        // With no sign-in, the only output expected is the printed login state. The leaderboard UI
        // must not be shown.
        Find<Komunikacija>("Komunikacija").OtvoriLeaderBoard(2);

        Assert.Contains("GooglePlay LoggIn: False", Host.Printed);
        Assert.DoesNotContain("Social: ShowLeaderboardUI()", Host.Printed);
    }

    [Theory]
    [InlineData("ScoreZaStarJump")]
    [InlineData("ScoreZaCatchTheCake")]
    [InlineData("ScoreZaTapTheColor")]
    [InlineData("ScoreZaConnect")]
    [InlineData("ScoreZaDrawLines")]
    [InlineData("ScoreZaTheBigGuyJumps")]
    public void EachMiniGamesScoreIsTakenAndMarksAPlayedGame(string message)
    {
        Boot();
        // SendMessage passes 42 as an int straight to the GameObject. The log check fails on any
        // line about a receiver, which Unity prints when no method matches, and on any exception.
        GameObject.Find("Komunikacija").SendMessage(message, 42);

        Assert.True(Constants.odigraoMiniIgricu);
        Assert.DoesNotContain(Host.Printed, line => line.Contains("receiver") || line.Contains("Exception"));
    }

    // Cloud saves
    [Fact]
    public void CloudLoadCountsTheSavedProgressFiles()
    {
        Boot();
        File.WriteAllText(Application.persistentDataPath + "/playerInfo1.dat", "1");
        File.WriteAllText(Application.persistentDataPath + "/playerInfo2.dat", "2");
        // Two progress files exist when the load is requested, and the count is read 5.1 s later.
        Send("SnimiFajloveSaClauda");
        Host.Wait(5.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("brojSacuvanihProgresa"));

        File.WriteAllText(Application.persistentDataPath + "/playerInfo3.dat", "3");
        // A third file followed by SnimljeniSuFajloviSaClauda updates the count to 3 with no wait.
        Send("SnimljeniSuFajloviSaClauda");
        Assert.Equal(3, PlayerPrefs.GetInt("brojSacuvanihProgresa"));
    }

    [Theory]
    [InlineData("UspesnoSnimljenoNaClaud", "Your progress is saved.")]
    [InlineData("GreskaUSnimanju", "Error while saving your progress.")]
    [InlineData("NijeDostupanClaud", "Please check your internet connection or the cloud.")]
    public void CloudSaveResultIsShownInTheMainScene(string message, string shown)
    {
        StartToMainScene();
        // Each cloud result message sets MessageText in the main scene to its own text.
        Send(message);

        Assert.Equal(shown, GameObject.Find("MessageText").GetComponent<UnityEngine.UI.Text>().text);
    }

    // Native ads
    [Fact]
    public void NativeAdsGetTheirImagePathsFlagsTextsAndOpen()
    {
        Boot();
        // Boot writes the list logo to putanjaDoLogoaLista and passes its path to the phone. The
        // two interstitial paths go in one call, joined by ", ".
        Assert.True(File.Exists(Constants.putanjaDoLogoaLista));
        Assert.True(Called("PodesiPutanjeZaNativeAdLista(" + Constants.putanjaDoLogoaLista + ")"));
        Assert.True(Called("PodesiPutanjeZaNativeAdInterstitial(" + Constants.putanjaDoLogoaInterstitial + ", " + Constants.putanjaDoSlikeInterstitial + ")"));

        Send("UcitanNativeAdMiniGames", "ima");
        Send("PodesiAdTitleMiniGames", "Pet Hotel");
        Send("PodesiCallToActionLista", "Install");
        // OtvoriNativeAdMiniGames forwards the ad type together with the player's language,
        // "Engleski" by default.
        Find<Komunikacija>("Komunikacija").OtvoriNativeAdMiniGames();

        Assert.True(Constants.imaNativeAdMiniGames);
        Assert.Equal("Pet Hotel", Constants.adtitleMiniGames);
        Assert.Equal("Install", Constants.adCalltoActionLista);
        Assert.True(Called("RazneFunkcije(nativeAdMiniGames, Engleski)"));
    }

    [Fact]
    public void AfterAPurchaseNoNativeAdIsPreparedAtStart()
    {
        // Only the presence of BlokirajReklame matters here, as the purchase test also checks it
        // with HasKey. With it present, boot sends no native ad path call.
        PlayerPrefs.SetString("BlokirajReklame", "sss");
        Boot();

        Assert.DoesNotContain(Host.AndroidCalls, call => call.StartsWith("PodesiPutanjeZaNativeAd"));
    }

    [Fact]
    public void NoNativeInterstitialAlsoHidesItsLogo()
    {
        Boot();
        Send("LogoZaNativeInterstitial", "prikazi");
        Assert.True(Constants.prikaziLogoAdInterstitial);

        // A "nema" report clears both the ad flag and the logo flag set just above.
        Send("UcitanNativeAdInterstitial", "nema");
        Assert.False(Constants.imaNativeAdInterstitial);
        Assert.False(Constants.prikaziLogoAdInterstitial);
    }

    // The network check
    [Fact]
    public void NetworkIsCheckedAtStartAndAgainAfterTheAppReturns()
    {
        bool reachable = Application.internetReachability != NetworkReachability.NotReachable;
        // ImaNet is set to the opposite of the real reachability, so the asserts pass only if the
        // check overwrites it. This happens at boot and again 1.1 s after resume.
        Constants.ImaNet = !reachable;
        Boot();
        Assert.Equal(reachable, Constants.ImaNet);

        Constants.ImaNet = !reachable;
        Do("pause", "resume", "wait 1.1");
        Assert.Equal(reachable, Constants.ImaNet);
    }
}

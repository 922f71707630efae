/*
 * Tests the main scene (build index 3) by reaching it, acting through typed "tap", "send", "back"
 * and "wait" lines or direct controller calls, and checking texts, objects, prefs and Constants.
 * StartToMainScene reaches the scene with no A/B answer, while StartWith answers one during the
 * boot wait so the "atest" start balance of 1600 coins and 80 diamonds applies. GameObject.Find
 * sees only active objects and Scene also sees inactive ones, which is how the tests tell a shown
 * screen from a hidden one. Several tests first tap BackButton, because level-ups wait while the
 * mini-games list is open.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The main scene (build index 3), through its builder, typed lines and the phone's messages.
public class MainSceneTests : GameTest
{
    // The phone answers the A/B test while the boot scene waits, as it does on a first start.
    static void StartWith(string abTest)
    {
        // The A/B answer is sent before the 4 s wait, so the main scene opens with the balances
        // already set.
        Host.LoadFirstScene();
        Do("send Komunikacija PodesavamABTest " + abTest, "wait 4");
    }

    /// <summary>
    /// Sets a public static field of Constants by name through reflection. A misspelled name makes
    /// GetField return null and the call throw.
    /// </summary>
    static void SetFlag(string flag) => typeof(Constants).GetField(flag).SetValue(null, true);

    // ---- what the main scene does, one test each ----

    [Fact]
    public void ATestCoinsShowAtStartAndAPurchaseCountsUpOnScreen()
    {
        StartWith("atest");
        Assert.Equal("1600", Text("CoinsText"));
        Assert.Equal("80", Text("DiamondsBalance"));

        // SpecialOfferKoini adds 25000 to 1600, giving 26600. After one frame the counter shows
        // 2000, so it climbs toward the new total, and after 5 s the text, the balance and the
        // pref all agree.
        Do("send Komunikacija KupioInApp SpecialOfferKoini");
        Host.Frame();
        Assert.Equal("2000", Text("CoinsText"));
        Do("wait 5");
        Assert.Equal("26600", Text("CoinsText"));
        Assert.Equal("26600", Text("CoinsBalance"));
        Assert.Equal(26600, PlayerPrefs.GetInt("brojKoina"));
    }

    [Fact]
    public void PointsFillTheBarAndLevelUpRunsWithEffectAnimationDialogMissionsAndEvent()
    {
        StartWith("atest");
        // Closes the mini-games list, since level-ups wait while it is open.
        Do("tap BackButton");
        Find<LevelController>("LevelController").IncrementPoints(100);
        Do("wait 1");
        // One second after 100 points, the bar's right edge must have moved past 150.
        Assert.True(Find<Image>("ProgressFill").rectTransform.offsetMax.x > 150);
        Do("wait 3.5");
        // At 4.5 s the level-up effect runs, the bubble holder is hidden and Track0 is muted. At
        // 10 s the level-up has finished.
        Assert.True(Scene("LevelUpEffect").activeSelf);
        Assert.False(Scene("MainBubbleHolder").activeSelf);
        Assert.Equal(0f, Scene("Track0").GetComponent<AudioSource>().volume);
        Do("wait 5.5");

        Assert.Equal("2", Text("LevelText"));
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.True(Find<Animator>("Kuce_Export_V1").GetBool("afterLevelUp"));
        Assert.True(Scene("Sound11").GetComponent<AudioSource>().isPlaying);
        Assert.NotNull(GameObject.Find("9.LevelUpDialog"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mission1_Level_up_3_times0"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mission8_Level_up_5_times0"));
        Assert.Contains("LogujFlurryDogadjaj(level_001_completed)", Host.AndroidCalls);
    }

    [Fact]
    public void LevelUpGivesTheLevelsCoinsDiamondsFoodAndClothesAndTheVideoGivesThemAgain()
    {
        StartWith("atest");
        // The video is reported available first, which is what makes RewardHolderVideo show on the
        // level-up dialog.
        Do("send Komunikacija ProverioVideoReklame ima", "send LevelController IncrementLevelAfterTutorial", "wait 6.1");

        Assert.Equal("2", Text("LevelUpNumber"));
        Assert.Equal("+ 50", Text("LevelUpCoins"));
        Assert.Equal("+ 2", Text("LevelUpDiamonds"));
        Assert.Equal("Bone", Text("NewFoodName"));
        Assert.Equal("2", Text("NewClothesAmount"));
        // Level 2 gives +50 coins and +2 diamonds: 1600 + 50 = 1650 and 80 + 2 = 82. The "levelUP"
        // video gives the same again, 1700 and 84, and hides the video offer.
        Assert.Equal(1650, Constants.brojKoina);
        Assert.Equal(82, Constants.brojDijamanata);
        Assert.True(Scene("RewardHolderVideo").activeSelf);

        Do("send Komunikacija PustiVideoReklame levelUP", "send Komunikacija OdgledaoVideoReklame ok");
        Assert.Equal(1700, Constants.brojKoina);
        Assert.Equal(84, Constants.brojDijamanata);
        Assert.False(Scene("RewardHolderVideo").activeSelf);
    }

    [Fact]
    public void OneBubbleAtATimeAllOffAndBedroomBubblesCountOnlyWhenShown()
    {
        StartToMainScene();
        BubblesController bubbles = Find<BubblesController>("BubblesController");
        // Only one bubble is shown at a time: turning on the food bubble hides the main bubble
        // holder.
        bubbles.TurnOnBubble(1);
        Assert.True(Scene("FoodBubble").activeSelf);
        Assert.False(Scene("MainBubbleHolder").activeSelf);
        bubbles.TurnOffAllBubbles();
        Assert.False(Scene("FoodBubble").activeSelf);

        // A bedroom bubble is not counted as an external bubble until the player comes back with
        // prethodnaSoba at 3.
        bubbles.TurnOnBubbleForBedroom(1);
        Assert.True(Scene("WakeUpBubble").activeSelf);
        Assert.False(Scene("SleepBubble").activeSelf);
        Assert.False(bubbles.ExternalBubbleActive());
        Constants.prethodnaSoba = 3;
        Do("tap BackButton");
        Assert.True(bubbles.ExternalBubbleActive());
    }

    [Fact]
    public void TheHungryPetsBubbleShowsFoodAndTappingItOpensTheFridge()
    {
        StartToMainScene();
        // The need flag is set before the back tap, which is when the main bubble picks its image.
        Constants.gladanJe = true;
        Do("tap BackButton");
        Assert.True(Scene("BubbleFood").activeSelf);
        Assert.False(Scene("BubbleSleep").activeSelf);

        Do("tap MainBubble");
        Assert.NotNull(GameObject.Find("Refrigerator Shop"));
        Assert.True(Constants.otvorenJeFrizider);
    }

    [Fact]
    public void TheListShowsEveryGameAndATapOpensDrawLines()
    {
        StartToMainScene();
        Assert.Equal("Draw Lines", GameObject.Find("MiniGamesButton1").transform.parent.GetComponent<MiniGameField>().gameName.text);
        Assert.Equal("My Talking Lady Dog", Find<MiniGameField>("MiniGameField7").gameName.text);
        // Without a native ad the list has seven rows. Row 8 only appears in the native ad test
        // below.
        Assert.Null(GameObject.Find("MiniGameField8"));

        // Row 1 opens build index 5 after 0.1 s, sets izMiniIgrica and logs the start event.
        Do("tap MiniGamesButton1", "wait 0.1");
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Constants.izMiniIgrica);
        Assert.Contains("LogujFlurryDogadjaj(minigames_drawlines_start)", Host.AndroidCalls);
    }

    [Fact]
    public void TheFoodButtonTurnsToBuyAfterItsVideoAndTheVideoButtonFollowsTheAds()
    {
        StartToMainScene();
        Do("send Kuce_Export_V1 OnFoodButtonClick");
        Constants.gledajVideoZaHranu = true;
        // After the food video, FoodButton0 shows its first child instead of its second, and
        // Hrana7 is set to 1.
        Do("send Komunikacija PustiVideoReklame hrana", "send Komunikacija OdgledaoVideoReklame ok");
        GameObject food = GameObject.Find("FoodButton0");
        Assert.True(food.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(food.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Hrana7"));

        // With a video available, ActivateCheck followed by 8.2 s shows the spinning WheelButton
        // and sends a check with the "ostalo" argument.
        Do("send Komunikacija ProverioVideoReklame ima", "send WheelButtonHolder ActivateCheck", "wait 8.2");
        Assert.NotNull(GameObject.Find("WheelButton"));
        Assert.Contains("ProveraVideoReklama(ostalo)", Host.AndroidCalls);
        Assert.True(Find<Animator>("WheelButton").GetBool("spingTheButton"));
    }

    // ---- the rules these rest on ----

    [Fact]
    public void CoinsAndDiamondsStopAtTheCapAndAtZero()
    {
        StartWith("atest");
        CoinsController coins = Find<CoinsController>("CoinsController");
        // Adding 99999999 to 1600 stops at 99999999, and taking away 100000000 stops at 0, for
        // both coins and diamonds.
        coins.IncreaseNumberOfCoins(99999999);
        coins.IncreaseNumberOfDiamonds(99999999);
        Assert.Equal(99999999, PlayerPrefs.GetInt("brojKoina"));
        Assert.Equal(99999999, PlayerPrefs.GetInt("numberOfDiamonds"));
        coins.DecreaseNumberOfCoins(100000000);
        coins.DecreaseNumberOfDiamonds(100000000);
        Assert.Equal(0, PlayerPrefs.GetInt("brojKoina"));
        Assert.Equal(0, PlayerPrefs.GetInt("numberOfDiamonds"));
    }

    [Fact]
    public void BuyingTakesCoinsOnlyIfThereAreEnoughAndTheCounterCountsDown()
    {
        StartWith("atest");
        CoinsController coins = Find<CoinsController>("CoinsController");
        // Traced: 1600 - 1000 = 600 succeeds. A second 1000 is more than 600 and is refused, and
        // 81 diamonds is more than 80 and is refused, with neither balance changed.
        Assert.True(coins.CheckIfThereIsEnoughCoinsAndBuy(1000));
        Assert.False(coins.CheckIfThereIsEnoughCoinsAndBuy(1000));
        Assert.False(coins.CheckIfThereIsEnoughDiamondsAndBuy(81));
        Assert.Equal(600, PlayerPrefs.GetInt("brojKoina"));
        Assert.Equal(80, Constants.brojDijamanata);
        Host.Frame();
        // The counter counts down from 1600. It shows 1550 after one frame and reaches 600 within
        // 3 s.
        Assert.Equal("1550", Text("CoinsText"));
        Do("wait 3");
        Assert.Equal("600", Text("CoinsText"));
    }

    [Fact]
    public void CoinsAreReloadedAtOnceWhenTheAppReturns()
    {
        StartWith("atest");
        // PodesiZaTestiranje with "pare" sets 100000 coins. After pause and resume, the static
        // value and the text both show it with no wait.
        Do("send Komunikacija PodesiZaTestiranje pare", "pause", "resume");
        Assert.Equal(100000, Constants.brojKoina);
        Assert.Equal("100000", Text("CoinsText"));
    }

    [Fact]
    public void NoLevelUpWhileTheMiniGamesListIsOpenThenItComesAfterBack()
    {
        StartToMainScene();
        // The list is still open after StartToMainScene, so 10 s pass with the level still at 1.
        // After the back tap the level-up comes.
        Find<LevelController>("LevelController").IncrementPoints(100);
        Do("wait 10");
        Assert.Equal(1, Constants.level);
        Do("tap BackButton", "wait 10");
        Assert.Equal(2, Constants.level);
    }

    [Theory]
    [InlineData("atest", 1, 50, 2, true)]
    [InlineData("btest", 1, 150, 2, true)]
    [InlineData("btest", 45, 1500, 20, false)]
    public void LevelUpRewardsFollowTheLevelAndTheABTest(string abTest, int fromLevel, int coins, int diamonds, bool newFood)
    {
        // The start level is stored before boot. Level 1 to 2 gives 50 coins with "atest" and 150
        // with "btest", and level 45 with "btest" gives 1500 coins and 20 diamonds but no new
        // food.
        PlayerPrefs.SetInt("CurrentLevel", fromLevel);
        StartWith(abTest);
        int startCoins = Constants.brojKoina, startDiamonds = Constants.brojDijamanata;
        Find<LevelController>("LevelController").IncrementLevel();

        Assert.Equal(startCoins + coins, Constants.brojKoina);
        Assert.Equal(startDiamonds + diamonds, Constants.brojDijamanata);
        Assert.Equal("+ " + coins, Text("LevelUpCoins"));
        Assert.Equal(newFood, Constants.imaNoveHrana);
        Assert.Equal(newFood, GameObject.Find("NewFood") != null);
    }

    [Theory]
    [InlineData("piskiMuSe", "BubbleToilet", "Toilet")]
    [InlineData("umoranJe", "BubbleSleep", "House")]
    [InlineData("smorenJe", "BubbleSwing", "Swing")]
    [InlineData("prljavJe", "BubbleShower", "Shower")]
    public void TheMainBubbleShowsTheNeedAndSendsThePetWhereItIsMet(string need, string image, string room)
    {
        StartToMainScene();
        SetFlag(need);
        Do("tap BackButton");
        BubblesMainController bubble = Find<BubblesMainController>("MainBubble");
        // Exactly one bubble image may be active, and its name must match the need.
        Assert.Equal(new[] { image }, bubble.bubbleImages.Where(b => b.activeSelf).Select(b => b.name));

        Do("tap MainBubble");
        Assert.NotNull(GameObject.Find(room));
    }

    [Fact]
    public void ATiredPetGetsTheDialogAndAfterItsVideoTheTriedGameOpens()
    {
        StartToMainScene();
        Constants.umoranJe = true;
        // A tired pet keeps the player in build index 3 and shows the tired dialog. After the
        // "totiredDijalog" video, umoranJe is cleared and the tapped game loads (index 6).
        Do("tap MiniGamesButton2", "wait 0.1");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(GameObject.Find("7.ToTiredDialog"));

        Do("send Komunikacija PustiVideoReklame totiredDijalog", "send Komunikacija OdgledaoVideoReklame ok", "wait 0.1");
        Assert.False(Constants.umoranJe);
        Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
    }

    [Theory]
    [InlineData(true, "Android: startActivity(Intent(com.mytalkingladydog.virtualpet))")]
    [InlineData(false, "OpenURL: https://play.google.com/store/apps/details?id=com.mytalkingladydog.virtualpet")]
    public void TheExternalGameOpensWhenInstalledElseItsStorePage(bool installed, string line)
    {
        // The app is listed before start so row 7's Play object reflects it. Either way, the tap
        // logs more_games_click.
        if (installed) Host.InstalledApps.Add("com.mytalkingladydog.virtualpet");
        StartToMainScene();
        Assert.Equal(installed, Any("Play", "MiniGameField7").activeSelf);
        Do("tap MiniGamesButton7");
        Assert.Contains(line, Host.Printed);
        Assert.Contains("LogujFlurryDogadjaj(more_games_click)", Host.AndroidCalls);
    }

    [Fact]
    public void EveryTapOnTheListCountsNotEverySecondOne()
    {
        StartToMainScene();
        // None of the three taps has the app installed, so each one must print its own store
        // OpenURL line, three in all.
        Do("tap MiniGamesButton7", "wait 1", "tap MiniGamesButton7", "wait 1", "tap MiniGamesButton7", "wait 1");
        Assert.Equal(3, Host.Printed.FindAll(l => l.StartsWith("OpenURL: ")).Count);
        Do("tap CoinsBalanceShop");
        Assert.NotNull(GameObject.Find("Shop"));
    }

    /// <summary>
    /// Finds an object by its own name and its parent's name, inactive ones included, and returns
    /// the first match or null.
    /// </summary>
    static GameObject Any(string name, string parent) => Host.Objects().Find(o => o.name == name && o.transform.parent != null && o.transform.parent.name == parent);

    [Theory]
    [InlineData("CoinsBalanceShop", true)]
    [InlineData("DiamondsBalanceShop", false)]
    public void TheBalanceButtonsOpenTheShopOnTheirSide(string button, bool coinsSide)
    {
        StartToMainScene();
        // Each balance button opens the Shop on its own side and sets upaliShopIzListeMiniIgrica.
        Do("tap " + button);
        Assert.NotNull(GameObject.Find("Shop"));
        Assert.Equal(coinsSide, Constants.coinsShop);
        Assert.Equal(!coinsSide, Constants.diamondsShop);
        Assert.True(Constants.upaliShopIzListeMiniIgrica);
    }

    [Fact]
    public void BackReturnsToThePreviousRoomButNotWhileADialogIsUp()
    {
        StartToMainScene();
        Constants.prethodnaSoba = 2;
        // While a dialog is up, back leaves the list open. Once dialogActive is cleared, back goes
        // to room 2: Bathroom shows, kojaSoba is 2, full screen is off and MopsShadowFix is gone.
        Constants.dialogActive = true;
        Do("back");
        Assert.NotNull(GameObject.Find("MiniGamesScreen"));

        Constants.dialogActive = false;
        Do("back");
        Assert.Null(GameObject.Find("MiniGamesScreen"));
        Assert.NotNull(GameObject.Find("Bathroom"));
        Assert.Null(GameObject.Find("LivingRoom"));
        Assert.Equal(2, Constants.kojaSoba);
        Assert.False(Constants.fullScreenActive);
        Assert.Null(GameObject.Find("MopsShadowFix"));
    }

    [Fact]
    public void AfterAPurchaseAndItsDialogBackClosesTheListAndLevelUpsCome()
    {
        StartWith("atest");
        // The reward dialog is hidden by a typed SetActive line before back. Then 300 points and
        // 10 s must raise the level above 1.
        Do("send Komunikacija KupioInApp PaketKoini1", "wait 5", "send RewardDialog SetActive false", "back");
        Assert.Null(GameObject.Find("MiniGamesScreen"));
        Do("send LevelController IncrementPoints 300", "wait 10");
        Assert.True(Constants.level > 1);
    }

    [Fact]
    public void TheNativeAdRowShowsTheAdFromThePhoneAndATapOpensIt()
    {
        Host.LoadFirstScene();
        // The native ad data is sent during the boot wait, so row 8 is built from it when the main
        // scene opens.
        Do("send Komunikacija UcitanNativeAdLista ima", "send Komunikacija PodesiAdTitleLista Space Cats",
           "send Komunikacija PodesiCallToActionLista Install", "send Komunikacija PodesiDescriptionLista Fun",
           "send Komunikacija PodesiAdChoiceUrlLista https://adchoice.example", "wait 4");
        MiniGameField row = Find<MiniGameField>("MiniGameField8");
        Assert.Equal("Space Cats", row.gameName.text);
        Assert.Equal("Install", row.nativeInstallText.text);

        Do("tap AdChoiceButton");
        Assert.Contains("OpenURL: https://adchoice.example", Host.Printed);
        // Tapping row 8 removes it and forwards the native ad type with the language.
        Do("tap MiniGamesButton8");
        Assert.Null(GameObject.Find("MiniGameField8"));
        Assert.Contains("RazneFunkcije(nativeAdLista, Engleski)", Host.AndroidCalls);
    }

    [Theory]
    [InlineData(DailyRewardController.DailyBonusFieldState.ActualState, true, "ActualC", true)]
    [InlineData(DailyRewardController.DailyBonusFieldState.CompletedState, false, "CompletedD", true)]
    [InlineData(DailyRewardController.DailyBonusFieldState.SkippedState, false, "SkippedD", false)]
    [InlineData(DailyRewardController.DailyBonusFieldState.OtherState, true, "OtherC", true)]
    public void TheDailyBonusFieldShowsItsStateForCoinsOrDiamonds(DailyRewardController.DailyBonusFieldState state, bool coins, string shown, bool dayShown)
    {
        StartToMainScene();
        Scene("DailyBonusDialog").SetActive(true);
        SetFieldsDailyBonus field = Find<SetFieldsDailyBonus>("DailyBonusField1");
        // This flag picks the coin (C) or diamond (D) set of state objects. Across both sets
        // exactly one object, named as shown, must be active.
        Constants.dobijaNovciceDnevneNagrade = coins;
        field.SetActiveState(state);

        Assert.Equal(new[] { shown }, field.fieldStateD.Concat(field.fieldStateC).Where(s => s.activeSelf).Select(s => s.name));
        // Only SkippedState swaps the day text for the missed text, and IsActiveField is true only
        // for ActualState.
        Assert.Equal(dayShown, field.dayText.gameObject.activeSelf);
        Assert.Equal(!dayShown, field.missedText.gameObject.activeSelf);
        Assert.True(field.IsActiveField() == (state == DailyRewardController.DailyBonusFieldState.ActualState));
    }
}

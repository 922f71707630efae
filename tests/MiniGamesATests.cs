/*
 * Drives the Stack Jump, Draw Lines, Juicy Splash and Tap the Color scenes through scripted steps
 * (open a scene by index, wait, touch, tap a named object, send a message to a named object) and
 * then checks texts, saved PlayerPrefs, Time.timeScale and which screens are active. Where a
 * round's play is not driven, its static fields (SelectLevelManualy, LevelManager,
 * ReviveEkranTapTheColor, TapTheColorKontroler) are set directly and the end or revive screen is
 * switched on, so the end screens read known numbers. Sending "ProverioVideoReklame ima" to
 * Komunikacija before the round ends is what makes the video offers appear; the VideoWatched steps
 * then finish the video flow. Every exit button is checked to land on scene 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Juicy Splash, Draw Lines, Stack Jump and Tap the Color, their pause screens and the sound button.
public class MiniGamesATests : GameTest
{
    // ---- Stack Jump: the character stands at (0, 0.5); a block comes in at its height every landing. ----

    static void Land() => Do("wait 0.5", "touch 0 0", "wait 1.5");

    /// <summary>
    /// Each Land is one tap at the block's arrival plus time to settle, so two calls give a score
    /// of 2 and, with no preset high score, a high score of 2 and one coin per landing.
    /// </summary>
    [Fact]
    public void StackJumpLandingsScoreASideHitEndsAndTheEndScreenShowsScoreHighScoreAndCoins()
    {
        Open(6);
        Land();
        Land();
        Assert.Equal("2", Text("scoreTXT"));
        // After the second landing the turn animation is running, flagged by stanjeOkreta; the
        // ZavrsioAnimOkret message ends it and clears the flag.
        Animator turn = Find<Animator>("KarakterOkret");
        Assert.True(turn.GetBool("stanjeOkreta"));
        Do("send KarakterOkret ZavrsioAnimOkret", "wait 2");
        Assert.False(turn.GetBool("stanjeOkreta"));

        // The printed line reports levo True and pao False, which is the side-hit ending that this
        // test reaches.
        Assert.Contains(" GAME OVER levo: True pao: False", Host.Printed);
        Assert.False(Scene("HUD").activeSelf);
        EndScreenShows("2", "2", "+ 2");
        // Coins start at zero here, so the saved total equals the "+ 2" shown.
        Assert.Equal(2, Coins);
        Assert.True(GameObject.Find("emmaDugme"));

        // ReturnToMenuButton loads scene 3.
        Do("tap ReturnToMenuButton", "wait 0.1");
        Assert.Equal(3, Level);
    }

    [Fact]
    public void StackJumpLandingStopsTheBlockTheNextComesFromTheRightAndTheHighScoreIsKeptWhenNotBeaten()
    {
        // A preset high score of 5 is above the single landing this round makes, so it must
        // survive unchanged.
        PlayerPrefs.SetInt("StackJumpHighScore", 5);
        Open(6);
        Land();
        GameObject first = GameObject.Find("Blok(Clone)");
        // A landed block is switched to a Static body so the next block can stand on it.
        Assert.Equal(RigidbodyType2D.Static, first.GetComponent<Rigidbody2D>().bodyType);
        Do("wait 0.2");
        // The second KretanjeBlokova is the incoming block; 0.2 s after the landing it is already
        // left of x 4.
        float x = GameObject.FindObjectsOfType<KretanjeBlokova>()[1].transform.position.x;
        Assert.True(x < 4, "the next block slides in from the right");
        // No tap for 2 s lets the round end without a side hit, hence levo False in the printed
        // line.
        Do("wait 2");

        Assert.Contains(" GAME OVER levo: False pao: False", Host.Printed);
        Assert.Equal("1", Text("score"));
        Assert.Equal("5", Text("highScore"));
        Assert.Equal(5, PlayerPrefs.GetInt("StackJumpHighScore"));
    }

    /// <summary>
    /// With a watched video the one landing pays 2 coins, otherwise 1.
    /// </summary>
    [Theory]
    [InlineData(true, 2)]
    [InlineData(false, 1)]
    public void StackJumpCoinsAreDoubledOnlyAfterTheVideo(bool watched, int coins)
    {
        Open(6);
        // Marking a video as available makes the DoubleCoinsStackJump offer appear before any
        // coins are saved, which is why Coins is still 0 at the offer.
        Do("send Komunikacija ProverioVideoReklame ima");
        Land();
        Do("wait 2");
        Assert.True(GameObject.Find("DoubleCoinsStackJump"));
        Assert.Equal(0, Coins);

        // Either answer closes the offer; only "yes" asks Android to play the video, and the
        // reward is saved after VideoWatched.
        Do(watched ? "tap YesDugme" : "tap NoDugme");
        if (watched)
        {
            Assert.Contains("Android: PustiVideoReklame(minigames)", Host.Printed);
            Do(VideoWatched);
        }
        Assert.False(GameObject.Find("DoubleCoinsStackJump"));
        Assert.Equal("+ " + coins, Text("brojKoina"));
        Assert.Equal(coins, Coins);
    }

    [Fact]
    public void StackJumpWithNoCoinsGoesStraightToTheEndScreenEvenWithAVideo()
    {
        Open(6);
        Do("send Komunikacija ProverioVideoReklame ima", "wait 2");
        Assert.False(Scene("DoubleCoinsStackJump").activeSelf);
        Assert.True(GameObject.Find("KrajIgreStackJump"));
    }

    [Fact]
    public void StackJumpPauseStopsTimeTheBackKeyResumesAndTheSoundButtonMutes()
    {
        // Pausing 0.3 s in means a block already exists to watch.
        Open(6);
        Do("wait 0.3", "tap PauseDugme");
        Transform block = GameObject.Find("Blok(Clone)").transform;
        float x = block.position.x;
        // A touch while paused makes no jump: the block keeps its x and the character stays at y
        // 0.5, checked to 3 decimals.
        Do("touch 0 0", "wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(x, block.position.x);
        Assert.Equal(0.5f, GameObject.Find("Karakter").transform.position.y, 3);

        // The sound button toggles Constants.muzika, AudioListener.volume, the MuzikaOn preference
        // and the ZvukOff marker together; a second tap restores them.
        Do("tap SoundOnOffDugme");
        Assert.False(Constants.muzika);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("MuzikaOn"));
        Assert.True(GameObject.Find("ZvukOff"));
        Do("tap SoundOnOffDugme");
        Assert.True(Constants.muzika);
        Assert.Equal(1, AudioListener.volume);

        // The back key resumes rather than leaving, so the block moves again after 0.5 s.
        Do("back");
        Assert.False(GameObject.Find("PauseStackJump"));
        Assert.Equal(1, Time.timeScale);
        Do("wait 0.5");
        Assert.True(block.position.x > x);

        // Leaving from pause must put timeScale back to 1, or the menu scene would start frozen.
        Do("tap PauseDugme", "tap ExitDugme", "wait 0.1");
        Assert.Equal(3, Level);
        Assert.Equal(1, Time.timeScale);
    }

    // ---- Draw Lines: the drawing play is not in the files; the timer runs from the first tap. ----

    [Fact]
    public void DrawLinesTimerRunsFromTheFirstTapAndItsEndShowsTheRoundOnTheEndScreen()
    {
        // The saved total starts at 100 so the 4 coins of the round can be seen added, giving 104.
        PlayerPrefs.SetInt("brojKoina", 100);
        Open(5);
        // Before the first tap the timer does not run, so 2 s later it still reads 15.
        Do("wait 2");
        Assert.Equal("15", Mesh("tajmerTXT"));
        Do("touch 0 -2", "wait 5");
        Assert.Equal("10", Mesh("tajmerTXT"));
        Assert.False(GameObject.Find("PocetniObjekat"));
        // After 5 of 15 seconds the loader bar has shrunk below two thirds of its 11.55 width.
        Assert.True(GameObject.Find("LoaderSkale").transform.localScale.x < 11.55f * 2 / 3);

        // The round's points and coins are set directly; the remaining 10.1 s then let the timer
        // run out.
        SelectLevelManualy.brojOsvojenihPoena = 3;
        SelectLevelManualy.brojOsvojenihNovcica = 4;
        Do("wait 10.1");
        Assert.False(Scene("HUD").activeSelf);
        Assert.False(Scene("TopCanvas").activeSelf);
        EndScreenShows("3", "3", "+ 4");
        Assert.Equal(104, Coins);
        // One end screen adds one to the play-count mission's saved counter.
        Assert.Equal(1, PlayerPrefs.GetInt("Mission20_Play_the_game_Draw_lines_5_times0"));

        Do("tap ReturnToMenuButton", "wait 0.1");
        Assert.Equal(3, Level);
        // Returning to the menu clears the round's points, and the static timer holds 13.
        Assert.Equal(0, SelectLevelManualy.brojOsvojenihPoena);
        Assert.Equal(13, NoviTajmer.sekundeDoKraja);
    }

    /// <summary>
    /// The revive screen needs both a video and at least 10 coins: 10 with a video shows it, 9 with
    /// a video or 30 without one goes straight to the end screen.
    /// </summary>
    [Theory]
    [InlineData(true, 10, "RevievEkranPrvi")]
    [InlineData(true, 9, "KrajIgreDrawLines")]
    [InlineData(false, 30, "KrajIgreDrawLines")]
    public void DrawLinesOffersTheReviveOnlyWithAVideoAndTenCoins(bool video, int coins, string shown)
    {
        Open(5);
        if (video) Do("send Komunikacija ProverioVideoReklame ima");
        SelectLevelManualy.brojOsvojenihNovcica = coins;
        // 15.1 s after the first touch is just past the 15 s timer.
        Do("touch 0 -2", "wait 15.1");
        Assert.True(GameObject.Find(shown));
        Assert.False(GameObject.Find("HUD"));
    }

    [Fact]
    public void DrawLinesReviveVideoDoublesTheCoinsAndNoSavesThemOnce()
    {
        Open(5);
        Do("send Komunikacija ProverioVideoReklame ima");
        // Twelve coins are doubled by the revive video to 24.
        SelectLevelManualy.brojOsvojenihNovcica = 12;
        Do("touch 0 -2", "wait 15.1", "tap YesDugme");
        Assert.Contains("Android: PustiVideoReklame(minigames)", Host.Printed);
        Do(VideoWatched);
        Assert.False(Scene("RevievEkranPrvi").activeSelf);
        Assert.Equal("+ 24", Text("brojKoina"));
        Assert.Equal(24, Coins);

        // Restart reloads scene 5 and clears the round's coins, so the video flag and 12 coins are
        // set again for the second round.
        Do("tap RestartDugme", "wait 0.1");
        Assert.Equal(5, Level);
        Assert.Equal(0, SelectLevelManualy.brojOsvojenihNovcica);
        Do("send Komunikacija ProverioVideoReklame ima");
        SelectLevelManualy.brojOsvojenihNovcica = 12;
        // One end screen counts one play, so the second offer comes every other play: now "No" ends the round.
        Do("touch 0 -2", "wait 15.1", "tap NoDugme");
        Assert.False(Scene("RevievEkranDrugi").activeSelf);
        Assert.Equal("+ 12", Text("brojKoina"));
        // 24 from the first round plus the undoubled 12 of the second gives 36.
        Assert.Equal(36, Coins);
    }

    [Fact]
    public void DrawLinesPauseStopsTheTimerAndResumeRestartsIt()
    {
        Open(5);
        // The touch starts the timer so there is time left to freeze.
        Do("touch 0 -2", "wait 2");
        // The HUD's pause button is a UI Button whose OnClick (in the scene file) switches the screens.
        Scene("PauseDrawLines").SetActive(true);
        Scene("HUD").SetActive(false);
        // With HUD off the timer holds its value for the whole 5 s.
        float left = NoviTajmer.sekundeDoKraja;
        Do("wait 5");
        Assert.Equal(left, NoviTajmer.sekundeDoKraja);

        // Resume brings the HUD back and sets GameManager.isRunning, so the timer counts again.
        Do("tap ResumeDugme");
        Assert.True(GameObject.Find("HUD"));
        Assert.True(GameManager.isRunning);
        Do("wait 1");
        // One second of waiting lowers it by more than 0.9 s, allowing for frame steps.
        Assert.True(NoviTajmer.sekundeDoKraja < left - 0.9f);

        // Restart from pause reloads scene 5 with the timer back at 15.
        Scene("PauseDrawLines").SetActive(true);
        Do("tap RestartDugme", "wait 0.1");
        Assert.Equal(5, Level);
        Assert.Equal("15", Mesh("tajmerTXT"));
    }

    // ---- Juicy Splash: the match-3 play is not in the files; it sets the round and shows "MenuFailed". ----

    static void EndJuicySplash(int coins, int score)
    {
        // Opens scene 4, sets the won coins and the score that MenuFailed reads, switches
        // MenuFailed on and runs one frame so its texts are filled.
        Open(4);
        LevelManager.THIS.CoinsWon = coins;
        LevelManager.GlobalScore = score;
        Scene("MenuFailed").SetActive(true);
        Host.Frame();
    }

    [Fact]
    public void JuicySplashEndScreenShowsTheRoundAndTheVideoDoublesTheCoins()
    {
        // With 7 already saved, both the shown reward and the saved total read 14 after the video.
        PlayerPrefs.SetInt("brojKoina", 7);
        EndJuicySplash(7, 120);
        EndScreenShows("120", "120", "+ 7");
        Assert.True(GameObject.Find("emmaDugme"));

        // Here the video is started by sending PustiVideoReklame straight to Komunikacija rather
        // than by a tap.
        Do("send Komunikacija PustiVideoReklame minigames", VideoWatched);
        Assert.Equal("+ 14", Text("brojKoina"));
        Assert.Equal(14, Coins);

        // The emmaDugme button opens a store page, seen in the printed OpenURL line.
        Do("tap emmaDugme");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.mycatemma.virtualpet", Host.Printed);
        // Back leaves to scene 3 and resets LevelManager.GlobalScore to 0.
        Do("back", "wait 0.1");
        Assert.Equal(3, Level);
        Assert.Equal(0, LevelManager.GlobalScore);
    }

    /// <summary>
    /// A saved 100 stays for a score of 80 and is replaced by 101.
    /// </summary>
    [Theory]
    [InlineData(80, "100")]
    [InlineData(101, "101")]
    public void JuicySplashHighScoreIsKeptOnlyWhenBeaten(int score, string high)
    {
        PlayerPrefs.SetInt("ConnectHighScore", 100);
        EndJuicySplash(1, score);
        Assert.Equal(high, Text("highScore"));
    }

    [Fact]
    public void EndScreenShowsTheNativeAdWhenLoadedElseTheFirstPetAppNotInstalled()
    {
        Host.LoadFirstScene();
        // Once that app is reported installed, its button is hidden and mashaDugme is the one
        // offered.
        Host.InstalledApps.Add("com.mycatemma.virtualpet");
        EndJuicySplash(1, 1);
        Assert.False(GameObject.Find("emmaDugme"));
        Do("tap mashaDugme");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.mashathedog.myvirtualpet", Host.Printed);

        // These messages mark a native ad as loaded and give its title, call-to-action and
        // description texts.
        Do("send Komunikacija UcitanNativeAdMiniGames ima", "send Komunikacija PodesiAdTitleMiniGames Cats",
            "send Komunikacija PodesiCallToActionMiniGames Install", "send Komunikacija PodesiDescriptionMiniGames A game");
        // After the restart the end screen is opened again, and a loaded native ad now takes the
        // place of CrossPromo.
        Do("tap RestartDugme", "wait 0.1");
        LevelManager.THIS.CoinsWon = 1;
        Scene("MenuFailed").SetActive(true);
        Assert.False(GameObject.Find("CrossPromo"));
        Assert.Equal("Cats", Text("titleTXT"));
        // Tapping the ad hides NativeAd and makes the RazneFunkcije Android call with
        // nativeAdMiniGames.
        Do("tap nativeAdDugme");
        Assert.False(GameObject.Find("NativeAd"));
        Assert.Contains("RazneFunkcije(nativeAdMiniGames, Engleski)", Host.AndroidCalls);
    }

    // ---- Tap the Color: its play is not in the files; it ends a round on the first revive screen. ----

    [Fact]
    public void TapTheColorTutorialFirstThenReviveScreensThenTheEndScreenAddsTheCoinsOnce()
    {
        // The saved total starts at 10 so the 6 coins added once give 16.
        PlayerPrefs.SetInt("brojKoina", 10);
        Open(7);
        // On the first open the Tutorial screen is shown and the HUD is off until the first touch.
        Assert.True(GameObject.Find("Tutorial"));
        Assert.False(Scene("HUD").activeSelf);
        Do("touch 0 -2");
        Assert.False(GameObject.Find("Tutorial"));
        Assert.True(GameObject.Find("GlavniEkran"));
        Assert.True(GameObject.Find("HUD"));

        ReviveEkranTapTheColor.brojOsvojenihnovcica = 6;
        Scene("ReviveEkranPrvi").SetActive(true);
        // xDugme shows the bonus offer, which reads twice the 6 coins.
        Do("tap xDugme");
        Assert.Equal("+ 12", Text("brojKoinaBonus"));
        // Refusing adds the plain 6 coins and opens the end screen.
        Do("tap NoDugme");
        Assert.True(GameObject.Find("KrajIgreTapTheColor"));
        Assert.Equal(16, Coins);
        // A later PoginuoSigurno does not pay a second time; the total stays 16.
        Do("send HolderTapTheColor PoginuoSigurno");
        Assert.Equal(16, Coins);

        Do("tap ReturnToMenuButton", "wait 0.1");
        Assert.Equal(3, Level);
    }

    [Fact]
    public void TapTheColorShowsTheTutorialOnlyTheFirstTime()
    {
        Open(7);
        Do("touch 0 -2");
        // Reloading the scene after one touch skips the Tutorial and starts on GlavniEkran with
        // the HUD.
        SceneManager.LoadScene(7);
        Do("wait 0.1");
        Assert.False(GameObject.Find("Tutorial"));
        Assert.True(GameObject.Find("GlavniEkran"));
        Assert.True(GameObject.Find("HUD"));
    }

    [Fact]
    public void TapTheColorVideoOnTheReviveScreenAddsTwiceTheCoins()
    {
        Open(7);
        // With no coins saved, watching the video on the revive screen gives 10, twice the 5 set.
        ReviveEkranTapTheColor.brojOsvojenihnovcica = 5;
        Scene("ReviveEkranPrvi").SetActive(true);
        Do("tap YesDugme", VideoWatched);
        Assert.False(Scene("ReviveEkranPrvi").activeSelf);
        Assert.True(GameObject.Find("KrajIgreTapTheColor"));
        Assert.Equal(10, Coins);
    }

    [Fact]
    public void TapTheColorPauseResumesTheGameAndShowsHowToPlay()
    {
        Open(7);
        Do("touch 0 -2");
        // As its game (not in the files) pauses.
        TapTheColorKontroler.pauza = true;
        Time.timeScale = 0;
        Scene("HUD").SetActive(false);
        Scene("PauseTapTheColor").SetActive(true);

        // HowToDugme hides SveMaster.
        Do("tap HowToDugme");
        Assert.False(GameObject.Find("SveMaster"));
        // ResumeDugme1 clears TapTheColorKontroler.pauza, sets timeScale back to 1 and shows the
        // HUD again.
        Do("tap ResumeDugme1");
        Assert.False(GameObject.Find("PauseTapTheColor"));
        Assert.False(TapTheColorKontroler.pauza);
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameObject.Find("HUD"));
    }

    [Fact]
    public void TapTheColorElementTakesItsColoursAndState()
    {
        Open(7);
        Do("touch 0 -2", "wait 0.5");
        StanjeElementa element = Find<StanjeElementa>("ElementPlavi");
        // After the first touch the element's first child plays the ZabaIdle clip.
        Assert.True(element.transform.GetChild(0).GetComponent<Animation>().IsPlaying("ZabaIdle"));
        // PodesiStanje("plavo") makes VratiAktivnoStanjeElementa report true.
        element.PodesiStanje("plavo");
        Assert.True(element.VratiAktivnoStanjeElementa());
        // The first colour goes to the body sprite (child 0 of child 0) and the second to child 3
        // of child 0.
        element.PodesiBojuElemnta(new Color32(0, 0, 255, 255), new Color32(255, 0, 0, 255));
        SpriteRenderer body = element.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>();
        // The body is still white right after the call and only shows blue 0.25 s later, so the
        // colour is applied over time.
        Assert.Equal(Color.white, body.color);
        Do("wait 0.25");
        Assert.Equal(new Color(0, 0, 1, 1), body.color);
        Assert.Equal(new Color(1, 0, 0, 1), element.transform.GetChild(0).GetChild(3).GetComponent<SpriteRenderer>().color);
    }
}

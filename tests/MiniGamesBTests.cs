/*
 * Drives the Clash of Pets, Tower and Catch the Cake scenes with scripted waits, touches, taps and
 * messages, and builds a Catch the Candy end screen by hand, then checks texts, saved PlayerPrefs
 * and which screens are active. Pass and Drop play one move by running frames until the pets or
 * the crane reach a set position, so each test can count moves exactly. Sending
 * "ProverioVideoReklame ima" to Komunikacija before the round ends makes the revive or
 * double-coins offers appear, and VideoWatched finishes the video. Exit and return buttons are
 * checked to land on scene 3.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Clash of Pets, Tower, Catch the Cake, Catch the Candy's end screen, their pause screens and the sound button.
public class MiniGamesBTests : GameTest
{
    // ---- Clash of Pets: the pets meet in the middle; the tapped one jumps (its clip lifts it) over the other. ----

    static GameObject Pet(string big, string small) => GameObject.Find(big) ?? GameObject.Find(small);

    // A left tap just before they meet: its "Skok" clip lifts the pet over the other; the clip's end event starts the next.
    static void Pass()
    {
        while (Pet("DesniVeliki", "DesniMali").transform.position.x - Pet("LeviVeliki", "LeviMali").transform.position.x > 2.4f) Host.Frame();
        // The 0.8 s wait lets the jump play before KrajJedne is sent, and the last 0.6 s lets the
        // next pair set out.
        Do("touch -5 0", "wait 0.8", "send Kontrola KrajJedne", "wait 0.6");
    }

    [Fact]
    public void ClashOfPetsAJumpOverScoresACoinMeetingEndsAndTheEndScreenShowsScoreHighScoreAndCoins()
    {
        // One pass shows 3 on ScoreText and 1 on the Brojka and BrojkaCoins counters.
        Open(8);
        Pass();
        Assert.Equal("3", Text("ScoreText"));
        Assert.Equal("1", Mesh("Brojka"));
        Assert.Equal("1", Text("BrojkaCoins"));
        Assert.True(GameObject.Find("LeviVeliki") || GameObject.Find("LeviMali"));

        // Six seconds with no tap let the pets meet, which prints "Kraj" and ends the round.
        Do("wait 6");
        Assert.Contains("Kraj", Host.Printed);
        Assert.False(Scene("HUD").activeSelf);
        EndScreenShows("3", "3", "+ 1");
        Assert.Equal(1, Coins);
        // The background music stops with the end screen.
        Assert.False(Find<AudioSource>("PozadinskaMuzika").isPlaying);

        // Leaderboard while not signed in prints a login result of False.
        Do("tap LeaderboardDugme");
        Assert.Contains("GooglePlay LoggIn: False", Host.Printed);

        // Playing again (the OnClick PocniOpet) puts the lines back at their start and runs them at the first speed.
        Do("send Kontrola PocniOpet", "wait 1");
        // Levo is back at x -7, checked to 3 decimals.
        Assert.Equal(-7, GameObject.Find("Levo").transform.position.x, 3);
        Do("tap ReturnToMenuButton", "wait 0.1");
        Assert.Equal(3, Level);
    }

    /// <summary>
    /// The revive screen needs both a video and 9 coins; coins are saved one per pass in every
    /// case, before any offer.
    /// </summary>
    [Theory]
    [InlineData(true, 9, "ReviveEkran")]
    [InlineData(true, 8, "KrajEkran")]
    [InlineData(false, 9, "KrajEkran")]
    public void ClashOfPetsOffersTheReviveOnlyWithAVideoAndNineCoins(bool video, int passes, string shown)
    {
        Open(8);
        if (video) Do("send Komunikacija ProverioVideoReklame ima");
        for (int i = 0; i < passes; i++) Pass();
        Do("wait 6");
        Assert.True(GameObject.Find(shown));
        Assert.Equal(passes, Coins);
    }

    [Theory]
    [InlineData(true, "+ 18", 18)]
    [InlineData(false, "+ 9", 9)]
    public void ClashOfPetsCoinsAreDoubledOnlyAfterTheVideo(bool watched, string shown, int coins)
    {
        Open(8);
        Do("send Komunikacija ProverioVideoReklame ima");
        for (int i = 0; i < 9; i++) Pass();
        Do("wait 6");
        // Nine passes show 9 on BrojkaCoinsFinal before the offer is answered.
        Assert.Equal("9", Text("BrojkaCoinsFinal"));
        if (watched)
        {
            Do("tap YesDugme");
            Assert.Contains("Android: PustiVideoReklame(minigames)", Host.Printed);
            Assert.True(GameObject.Find("ReviveEkran"));
            Do(VideoWatched);
        }
        else
        {
            // The first "no" opens ReviveEkran2, and a second "no" ends the round with the coins
            // undoubled.
            Do("tap NoDugme");
            Assert.True(GameObject.Find("ReviveEkran2"));
            Do("tap NoDugme");
        }
        Assert.False(Scene("ReviveEkran").activeSelf);
        Assert.True(GameObject.Find("KrajEkran"));
        // Watching doubles 9 to 18 in both the shown reward and the saved total.
        Assert.Equal(shown, Text("brojKoina"));
        Assert.Equal(coins, Coins);
    }

    /// <summary>
    /// The single pass scores 3: a saved 2 is replaced, a saved 10 is kept.
    /// </summary>
    [Theory]
    [InlineData(2, "3")]
    [InlineData(10, "10")]
    public void ClashOfPetsHighScoreIsKeptOnlyWhenBeaten(int high, string shown)
    {
        PlayerPrefs.SetInt("HighScoreClash", high);
        Open(8);
        Pass();
        Do("wait 6");
        Assert.Equal("3", Text("score"));
        Assert.Equal(shown, Text("highScore"));
    }

    [Fact]
    public void ClashOfPetsARoundWithNoPassShowsNoScoreOfTheRoundBefore()
    {
        // A score of 6 saved under CurrentScoreWatchOut is not shown; a round with no pass reads
        // 0.
        PlayerPrefs.SetInt("CurrentScoreWatchOut", 6);
        Open(8);
        Do("wait 6");
        Assert.Equal("0", Text("score"));
    }

    [Fact]
    public void ClashOfPetsPauseStopsThePetsBackAndTheAppLeavingPauseAndTheSoundButtonMutes()
    {
        Open(8);
        // PauzaDugme shows PauzaEkran, hides the HUD and stops the music.
        Do("wait 1", "tap PauzaDugme");
        Assert.True(GameObject.Find("PauzaEkran"));
        Assert.False(Scene("HUD").activeSelf);
        Assert.False(Find<AudioSource>("PozadinskaMuzika").isPlaying);
        float x = GameObject.Find("Levo").transform.position.x;
        // A touch while paused does not move Levo.
        Do("touch -5 0", "wait 1");
        Assert.Equal(x, GameObject.Find("Levo").transform.position.x);

        Do("tap SoundOnOffDugme");
        Assert.False(Constants.muzika);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("MuzikaOn"));
        Assert.True(GameObject.Find("ZvukOff"));
        Do("tap SoundOnOffDugme");
        Assert.True(Constants.muzika);
        Assert.Equal(1, AudioListener.volume);

        // Resume restarts the music and Levo moves on.
        Do("tap ResumeDugme", "wait 0.5");
        Assert.True(GameObject.Find("HUD"));
        Assert.True(Find<AudioSource>("PozadinskaMuzika").isPlaying);
        Assert.True(GameObject.Find("Levo").transform.position.x > x);

        // Both the back key and the pause step after a resume open PauzaEkran again.
        Do("back");
        Assert.True(GameObject.Find("PauzaEkran"));
        Do("tap ResumeDugme", "pause");
        Assert.True(GameObject.Find("PauzaEkran"));
        // ExitDugme leaves to scene 3.
        Do("tap ExitDugme", "wait 0.1");
        Assert.Equal(3, Level);
    }

    // ---- Tower: the crane swings at y 6 between x -3 and 3; the base (2 wide) stands at x 0. ----

    static Transform Crane => GameObject.Find("Crane").transform;

    // Touch down, wait until the crane is over x, touch up there (the block drops from the crane), let it land.
    static void Drop(float x)
    {
        // The touch is held from down to up, so the block is let go only when the crane reaches x.
        Host.TouchDown(new Vector3(-7, 2, 0));
        while (Math.Abs(Crane.position.x - x) > 0.034f) Host.Frame();
        Host.TouchUp(new Vector3(-7, 2, 0));
        Host.Wait(1.3f);
    }

    [Fact]
    public void TowerDropsBlocksPerfectScoresFiveElseTwoAndTheGroundEndsTheGame()
    {
        // The first drop hides Tutorijal.
        Open(9);
        Assert.True(GameObject.Find("Tutorijal"));
        // A drop at x 0 lands exactly on the base: it prints "Savrseno poklapanje", scores 5 and
        // shows EfekatPinPoint.
        Drop(0);
        Assert.False(GameObject.Find("Tutorijal"));
        Assert.Contains("Savrseno poklapanje", string.Join("\n", Host.Printed));
        Assert.Equal("5", Text("coinsScoreTXT"));
        Assert.True(GameObject.Find("EfekatPinPoint"));
        // A drop 0.5 off centre scores 2, making 7, and the second block sits at y 2.
        Drop(0.5f);
        Assert.Equal("7", Text("coinsScoreTXT"));
        Assert.Equal(2, GameObject.Find("Container").transform.GetChild(1).position.y, 3);

        // A drop at x 3 misses and ends the game with the score left at 7.
        Drop(3);
        Assert.Contains(" GAME OVER ", Host.Printed);
        Assert.True(GameObject.Find("KrajIgreTower"));
        Assert.Equal("7", Text("coinsScoreTXT"));
        // A touch after game over drops nothing; Container keeps its three children, the missed
        // block included.
        Do("touch -7 2", "wait 1.3");
        Assert.Equal(3, GameObject.Find("Container").transform.childCount);

        Do("tap ReturnToMenuButton", "wait 0.1");
        Assert.Equal(3, Level);
    }

    [Fact]
    public void TowerCameraRisesFromTheFourthBlockOn()
    {
        Open(9);
        // Three drops leave TowerHolder at y 0; the fourth lifts it above 0.5, with the fourth
        // block at y 4, one unit per block as the second sat at 2.
        for (int i = 0; i < 3; i++) Drop(0);
        Assert.Equal(0, GameObject.Find("TowerHolder").transform.position.y);
        Drop(0);
        Assert.True(GameObject.Find("TowerHolder").transform.position.y > 0.5f);
        Assert.Equal(4, GameObject.Find("Container").transform.GetChild(3).position.y, 3);
    }

    [Theory]
    [InlineData(true, 10)]
    [InlineData(false, 5)]
    public void TowerGameOverOffersDoubleCoinsWithAVideoAndTheVideoDoublesThem(bool watched, int coins)
    {
        Open(9);
        Do("send Komunikacija ProverioVideoReklame ima");
        // A perfect drop scores 5 and a drop at x -3 misses, so the offer shows before
        // KrajIgreTower; watching doubles coinsScore to 10.
        Drop(0);
        Drop(-3);
        Assert.True(GameObject.Find("DoubleCoinsTower"));
        Assert.False(Scene("KrajIgreTower").activeSelf);
        if (watched)
        {
            Do("tap YesDugme");
            Assert.Contains("Android: PustiVideoReklame(minigames)", Host.Printed);
            Do(VideoWatched);
        }
        else Do("tap NoDugme");
        Assert.True(GameObject.Find("KrajIgreTower"));
        Assert.Equal(coins, Find<TowerHolder>("TowerHolder").coinsScore);
    }

    [Fact]
    public void TowerWithNoCoinsEndsWithoutTheOfferEvenWithAVideo()
    {
        Open(9);
        Do("send Komunikacija ProverioVideoReklame ima");
        // A miss on the first drop leaves no coins, so KrajIgreTower opens without the offer.
        Drop(3);
        Assert.False(Scene("DoubleCoinsTower").activeSelf);
        Assert.True(GameObject.Find("KrajIgreTower"));
    }

    [Fact]
    public void TowerPauseStopsTheCraneAndResumeOrBackOfThePauseGoesOn()
    {
        Open(9);
        // PauseDugme sets TowerHolder.pauseGame; while it is set the crane holds still and a touch
        // drops no block.
        Do("wait 0.5", "tap PauseDugme");
        Assert.True(TowerHolder.pauseGame);
        float x = Crane.position.x;
        Do("touch -7 2", "wait 1");
        Assert.Equal(x, Crane.position.x);
        Assert.Equal(0, GameObject.Find("Container").transform.childCount);

        // The touch made during the pause is not released as a drop after resuming: Container
        // stays empty and no game over follows.
        Do("tap ResumeDugme", "wait 0.5");
        Assert.False(TowerHolder.pauseGame);
        Assert.Equal(0, GameObject.Find("Container").transform.childCount);
        Assert.False(GameObject.Find("KrajIgreTower"));
        Assert.NotEqual(x, Crane.position.x);
        // Back after resuming opens PauseTower again.
        Do("back");
        Assert.True(GameObject.Find("PauseTower"));
        Do("tap ExitDugme", "wait 0.1");
        Assert.Equal(3, Level);
        // Leaving from pause prints no exception.
        Assert.DoesNotContain(Host.Printed, line => line.Contains("Exception"));
    }

    [Fact]
    public void TowerTutorialShowsOnlyTheFirstTime()
    {
        Open(9);
        Assert.True(GameObject.Find("Tutorijal"));
        // Reloading scene 9 and running two frames shows no Tutorijal.
        SceneManager.LoadScene(9);
        Host.Frame();
        Host.Frame();
        Assert.False(GameObject.Find("Tutorijal"));
    }

    // ---- Catch the Cake: the banana flies up from (0, -6); "MajmunDole" starts at x 0 walking left. ----

    [Fact]
    public void CatchTheCakeAHitScoresAMissEndsAndTheEndScreenShowsScoreHighScoreAndCoins()
    {
        Open(11);
        // Two touches and a second of flight give one hit, a score of 1 and a Banana(Clone).
        Do("touch 0 -3", "touch 0 -3", "wait 1");
        Assert.Equal("1", Mesh("scoreTXT"));
        Assert.True(GameObject.Find("Banana(Clone)"));

        // The next touch misses and ends the round within 2 s.
        Do("touch 0 -3", "wait 2");
        Assert.False(Scene("HUD").activeSelf);
        // The end texts show "1 PT" for last and high score, 1 coin, and the high score is saved
        // under ScoreMajmuni.
        Assert.Equal("1 PT", Mesh("lastScoreTXT"));
        Assert.Equal("1 PT", Mesh("highScoreTXT"));
        Assert.Equal("1", Mesh("CoinsScoreTXT"));
        Assert.Equal(1, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("ScoreMajmuni"));

        // QuitDugme leaves to scene 3.
        Do("wait 0.3", "tap QuitDugme", "wait 0.1");
        Assert.Equal(3, Level);
    }

    [Fact]
    public void CatchTheCakeKeepsTheHighScoreWhenNotBeatenAndRestartPlaysFromTheFirstTap()
    {
        // A saved 5 is above this round's 1 and is kept.
        PlayerPrefs.SetInt("ScoreMajmuni", 5);
        Open(11);
        Do("touch 0 -3", "touch 0 -3", "wait 1", "touch 0 -3", "wait 2");
        Assert.Equal("1 PT", Mesh("lastScoreTXT"));
        Assert.Equal("5 PT", Mesh("highScoreTXT"));
        Assert.Equal(5, PlayerPrefs.GetInt("ScoreMajmuni"));

        // After RestartDugme one touch is enough to score.
        Do("tap RestartDugme", "wait 0.1");
        Assert.True(GameObject.Find("HUD"));
        Do("touch 0 -3", "wait 1");
        Assert.Equal("1", Mesh("scoreTXT"));
    }

    [Fact]
    public void CatchTheCakeWithANativeAdMovesTheNumbersIntoItsLayout()
    {
        Open(11);
        // With a native ad loaded the end shows DialogNative instead of DialogRegular, with the
        // same score and coin texts.
        Do("send Komunikacija UcitanNativeAd ima", "touch 0 -3", "touch 0 -3", "wait 1", "touch 0 -3", "wait 2");
        Assert.True(GameObject.Find("DialogNative"));
        Assert.False(Scene("DialogRegular").activeSelf);
        Assert.Equal("1 PT", Mesh("lastScoreTXT"));
        Assert.Equal("1", Mesh("CoinsScoreTXT"));
    }

    // ---- Catch the Candy: its game is not in the files; its end screen reads what the game saved. ----

    static void CandyEndScreen()
    {
        // Builds a KrajIgriceCatchTheCandy screen by hand after loading the first scene, giving it
        // the camera, sound, loader, labels, panel, native-ad and cross-promo objects its fields
        // need; the first of games is the emmaDugme button under CrossPromo.
        Host.LoadFirstScene();
        Host.Build(() =>
        {
            Camera camera = Scenes.Obj("Camera").AddComponent<Camera>();
            GameObject screen = Scenes.Obj("KrajIgreCatchTheCandy");
            KrajIgriceCatchTheCandy end = screen.AddComponent<KrajIgriceCatchTheCandy>();
            end.hudCamera = camera;
            end.KlikZvuk = screen.AddComponent<AudioSource>();
            end.loader = Scenes.Obj("loaderCandy", null, 0, 0, false);
            end.loader.AddComponent<Loader>();
            end.brojCoina = Scenes.Label("brojKoina", screen);
            end.score = Scenes.Label("score", screen);
            end.highScore = Scenes.Label("highScore", screen);
            end.panelTransform = Scenes.Obj("Panel", screen).AddComponent<RectTransform>();
            end.nativeAdCeo = Scenes.Obj("NativeAd", screen);
            end.crossPromoCeo = Scenes.Obj("CrossPromo", screen);
            end.games = new[] { Scenes.Button("emmaDugme", end.crossPromoCeo, 0, -8), Scenes.Obj("Masha"), Scenes.Obj("Oscar"), Scenes.Obj("LadyDog") };
            // ReturnToMenuButton is placed on the screen so the return can be tapped.
            Scenes.Button("ReturnToMenuButton", screen, 0, -6);
        });
    }

    [Fact]
    public void CatchTheCandyEndScreenShowsTheSavedScoreAndCoinsAndKeepsTheHighScore()
    {
        // The saved score 12 is above the saved high score 10, so both texts read 12, and the 4
        // saved coins are added once.
        PlayerPrefs.SetInt("CurrentScoreCatch", 12);
        PlayerPrefs.SetInt("CurrentCoinsCatchCandy", 4);
        PlayerPrefs.SetInt("HighScoreCatch", 10);
        CandyEndScreen();
        EndScreenShows("12", "12", "+ 4");
        Assert.Equal(4, Coins);
        Assert.True(GameObject.Find("emmaDugme"));

        Do("tap ReturnToMenuButton", "wait 0.1");
        Assert.Equal(3, Level);
    }

    [Theory]
    [InlineData(false, "+ 4", 4)]
    [InlineData(true, "+ 8", 8)]
    public void CatchTheCandyDoublesOnlyAfterItsVideoAndKeepsAHigherHighScore(bool watched, string shown, int coins)
    {
        PlayerPrefs.SetInt("CurrentScoreCatch", 12);
        PlayerPrefs.SetInt("CurrentCoinsCatchCandy", 4);
        PlayerPrefs.SetInt("HighScoreCatch", 20);
        // odgledaoVideoCatch set beforehand doubles 4 to 8; a saved high score of 20 is kept.
        Constants.odgledaoVideoCatch = watched;
        CandyEndScreen();
        Assert.Equal(shown, Text("brojKoina"));
        Assert.Equal(coins, Coins);
        Assert.Equal("20", Text("highScore"));
        // The end screen clears odgledaoVideoCatch after reading it, so a later round is not
        // doubled.
        Assert.False(Constants.odgledaoVideoCatch);
    }
}

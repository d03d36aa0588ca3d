/*
 * Drives the game's scene through xUnit tests: each test starts from a freshly loaded scene with
 * cleared preferences, advances simulated time with Engine.Run and calls the game's own controller
 * methods or messages, then checks playing animations, sounding clips, active panels, saved
 * preferences and console output. The helpers read which clips an AudioSource is sounding, whether
 * an animation clip plays at a given speed, and what a call writes to the console. StartRun and
 * Crash build the shared states of a started run and of a crash with a chosen gem count. The tests
 * share static singletons, statics in the stubs and the PlayerPrefs file, so parallel running is
 * turned off for the assembly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the scene as the game starts and plays it through the scripts' own calls.
public class GameTests {
    /// <summary>
    /// xUnit makes a new instance per test, so this runs before every test: it clears the engine
    /// and preferences so nothing carries over through statics, loads the scene and runs 0.1 s of
    /// it before the test acts.
    /// </summary>
    public GameTests() {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        GameScene.Load();
        Engine.Run(0.1f);
    }

    /// <summary>
    /// The owner is found by GameObject name and source indexes its AudioSources in component
    /// order, so source 1 of SoundBackground is its second source.
    /// </summary>
    static string[] Sounding(string owner, int source = 0) {
        return GameObject.Find(owner).GetComponents<AudioSource>()[source].sounding.Select(c => c.name).ToArray();
    }

    /// <summary>
    /// Speed is compared with float equality, so expected speeds must be the exact values the game
    /// sets, such as 0.7f.
    /// </summary>
    static bool Playing(string owner, string clip, float speed = 1f) {
        Animation animation = GameObject.Find(owner).GetComponent<Animation>();
        return animation.IsPlaying(clip) && animation[clip].speed == speed;
    }

    /// <summary>
    /// Debug.Log in the stubs writes to Console, so swapping Console.Out for a StringWriter while
    /// act runs captures the game's log lines.
    /// </summary>
    static string Log(Action act) {
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        act();
        Console.SetOut(console);
        return log.ToString();
    }

    // The player presses start once the start panel is back after the intro.
    static void StartRun() {
        // The launch test sees the start panel still hidden 12.8 s after loading and shown at 13.2
        // s; this presses start at 13.1 s.
        Engine.Run(13f);
        GameController.instance.StartGame();
    }

    /// <summary>
    /// Gems are set just before the crash because the revive offer depends on them; the 2.1 s
    /// afterwards passes the 1.9 to 2.1 s window in which the crash test sees a panel appear.
    /// </summary>
    static void Crash(int gems, int typeOver) {
        StartRun();
        Engine.Run(1f);
        Data._GemAll = gems;
        GameController.instance.collidedWithObstacle(typeOver);
        Engine.Run(2.1f);
    }

    [Fact]
    public void LaunchPlaysTheIntroThenShowsTheStartPanel() {
        // At 0.1 s the intro has the bird and stream sounds, the enemy start sound and three
        // FlyStart clips; flapping follows by 2.6 s and waggling by 5.6 s.
        Assert.Equal(new[] { "Bird" }, Sounding("SoundBackground", 1));
        Assert.Equal(new[] { "Stream" }, Sounding("SoundBackground", 2));
        Assert.Equal(new[] { "EnemyStart" }, Sounding("SoundEnemy"));
        Assert.True(Playing("EnemyLeft", "FlyStart3") && Playing("EnemyCenter", "FlyStart1") && Playing("EnemyRight", "FlyStart2"));
        Assert.False(UIManager.instance._PanelStart.activeSelf);
        Engine.Run(2.5f);
        Assert.True(Playing("EnemyLeft", "Flapping3"));
        Assert.Equal(new[] { "Flapping" }, Sounding("SoundEnemy"));
        Engine.Run(3f);
        Assert.True(Playing("EnemyLeft", "Waggle3") && Playing("EnemyCenter", "Waggle1") && Playing("EnemyRight", "Waggle2"));
        Engine.Run(7.2f);
        Assert.False(UIManager.instance._PanelStart.activeSelf);
        Engine.Run(0.4f);
        Assert.True(UIManager.instance._PanelStart.activeSelf);
        // The constructor deleted all preferences, so this launch counts as the first login.
        Assert.Equal(1, PlayerPrefs.GetInt("LoginTotal", 0));
    }

    [Fact]
    public void StartGameSetsARunGoing() {
        Engine.Run(13f);
        // Coins and the revive price get non-starting values so the test can see StartGame reset
        // them to 0 and 1.
        Data._CoinCurrent = 9;
        PanelSaveMeController.instance._GemNumSaveMeCurrent = 4;
        GameController.instance.StartGame();
        Assert.True(Playing("EnemyLeft", "Pursuit3", 0.7f) && Playing("EnemyCenter", "Pursuit1", 0.7f) && Playing("EnemyRight", "Pursuit2", 0.7f));
        Assert.Empty(Sounding("SoundBackground", 2));
        Assert.Equal(new[] { "Music" }, Sounding("SoundBackground", 0));
        Assert.Equal(0, Data._CoinCurrent);
        Assert.Equal(1, PanelSaveMeController.instance._GemNumSaveMeCurrent);
        Assert.True(Playing("Anim", "Down"));
        Assert.True(UIManager.instance._PanelMain.activeSelf);
        // The item panel's animator has no state 4.8 s after start and is set by 5.1 s.
        Engine.Run(4.8f);
        Assert.Null(GameObject.Find("PanelItem").GetComponent<Animator>().state);
        Engine.Run(0.3f);
        Assert.Equal("PanelItem", GameObject.Find("PanelItem").GetComponent<Animator>().state);

        // A second StartGame in the same scene gives faster pursuit speeds, the same 0.8, 0.8 and
        // 0.75 that the revive test expects after SaveMe.
        GameController.instance.StartGame();
        Assert.True(Playing("EnemyLeft", "Pursuit3", 0.8f) && Playing("EnemyCenter", "Pursuit1", 0.8f) && Playing("EnemyRight", "Pursuit2", 0.75f));
    }

    [Fact]
    public void RunningScoresTheDistanceAndHandsTheCameraOver() {
        StartRun();
        // The camera controller takes over between 2.9 and 3.1 s into the run.
        Engine.Run(2.9f);
        Assert.False(CameraController1.instance.enabled);
        Engine.Run(0.2f);
        Assert.True(CameraController1.instance.enabled);
        Assert.False(GameController.instance._CameraPathStart[1].activeSelf);
        // At 53.1 s into the run the distance must lie in 525 to 531 m, with player x about 4
        // units per metre; 528 m would show a score of "1056" and the 500m notice.
        Engine.Run(50f);
        int distance = Data._Distance1RunCurrent;
        Assert.InRange(distance, 525, 531);
        Assert.InRange(PlayerControler.instance.transform.position.x / 4f - distance, 0f, 1f);
        Assert.Equal((distance * 2).ToString(), PanelMainController.instance._lbScore.text);
        Assert.Equal("500m", PanelMainController.instance._lbDistanceNoti.text);
    }

    [Fact]
    public void ScoreTakesTheMultiplierItemBeforeTheRunMultiplier() {
        StartRun();
        // Expected factors are 5 with both items on and 8 with only the run multiplier, at 2
        // points per metre and 5 per coin; for 30 m and 10 coins with both on, 30*5*2 + 10*5*5 =
        // 550.
        Data._Multiplier = 3;
        Data._ValueAbilities[1] = 2;
        Data._CoinCurrent = 10;
        GameController.instance._UseItem._Multiplier = true;
        GameController.instance._UseItem._RunMultiplier = true;
        Engine.Run(1f);
        Assert.Equal(Data._Distance1RunCurrent * 5 * 2 + 10 * 5 * 5, Data._Score1RunCurrent);
        GameController.instance._UseItem._Multiplier = false;
        Engine.Run(1f);
        Assert.Equal(Data._Distance1RunCurrent * 8 * 2 + 10 * 8 * 5, Data._Score1RunCurrent);
    }

    [Fact]
    public void HeadStartsEndOnceAtTheirDistanceAndTheNoticeMovesOn() {
        StartRun();
        GameController.instance._UseItem._HeadStart = true;
        GameController.instance._UseItem._MegaHeadStart = true;
        PlayerControler.instance.ActiveFly(true);
        // At about 4 units per metre, x 4100 is past 1000 m: the head start must end and landing
        // clear Fly while the mega head start goes on, and the notice moves on to 1000m.
        PlayerControler.instance.transform.position = new Vector3(4100f, 0f, 0f);
        Engine.Run(0.1f);
        Assert.False(GameController.instance._UseItem._HeadStart);
        Assert.True(GameController.instance._UseItem._MegaHeadStart);
        Assert.False(PlayerControler.instance.aPlayer1.GetBool("Fly"));
        Assert.Equal("1000m", PanelMainController.instance._lbDistanceNoti.text);
        PlayerControler.instance.ActiveFly(true);
        // x 10000 is about 2500 m, far enough to end the mega head start as well.
        PlayerControler.instance.transform.position = new Vector3(10000f, 0f, 0f);
        Engine.Run(0.05f);
        Assert.False(GameController.instance._UseItem._MegaHeadStart);
        Assert.False(PlayerControler.instance.aPlayer1.GetBool("Fly"));
    }

    [Fact]
    public void PauseStopsTimeAndEverySoundAndResumeBringsThemBack() {
        StartRun();
        Engine.Run(1f);
        // PauseGame toggles: the first call stops time and silences music, birds and enemy, the
        // call after 5 s resumes them.
        GameController.instance.PauseGame();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GameController.instance.isGamePaused());
        Assert.Empty(Sounding("SoundBackground", 0).Concat(Sounding("SoundBackground", 1)).Concat(Sounding("SoundEnemy")));
        Engine.Run(5f);
        GameController.instance.PauseGame();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameController.instance.isGamePaused());
        Assert.Equal(new[] { "Music" }, Sounding("SoundBackground", 0));
        Assert.Equal(new[] { "Bird" }, Sounding("SoundBackground", 1));
        // The stream stays off after resuming, since StartGame silenced it.
        Assert.Equal(new[] { "Pursuit" }, Sounding("SoundEnemy"));
    }

    [Theory]
    [InlineData(1, 3, true)]
    [InlineData(1, 0, false)]
    [InlineData(2, 3, false)]
    public void ACrashOffersAReviveOnlyForType1WithGems(int typeOver, int gems, bool offered) {
        // Rows: type 1 with 3 gems is offered a revive; type 1 with no gems and type 2 with gems
        // go straight to game over.
        StartRun();
        Engine.Run(1f);
        Data._GemAll = gems;
        GameController.instance.collidedWithObstacle(typeOver);
        Assert.True(PlayerControler.instance.aPlayer1.GetBool("Death"));
        Engine.Run(1.9f);
        Assert.False(UIManager.instance._PanelSaveMe.activeSelf || UIManager.instance._PanelOverGame.activeSelf);
        Engine.Run(0.2f);
        Assert.Equal(offered, UIManager.instance._PanelSaveMe.activeSelf);
        Assert.Equal(!offered, UIManager.instance._PanelOverGame.activeSelf);
        // An unanswered revive panel gives way to game over within 5 s.
        Engine.Run(5f);
        Assert.False(UIManager.instance._PanelSaveMe.activeSelf);
        Assert.True(UIManager.instance._PanelOverGame.activeSelf);
    }

    [Fact]
    public void ReviveWithGemsTakesThePriceAndDoublesIt() {
        // Starting at 3 gems with a price of 1, SaveMe must leave 2 gems and double the price to
        // 2.
        Crash(3, 1);
        Assert.Equal("1", PanelSaveMeController.instance._lbGemNum.text);
        GameController.instance.SaveMe();
        Assert.Equal(2, Data._GemAll);
        Assert.Equal(2, PanelSaveMeController.instance._GemNumSaveMeCurrent);
        Assert.False(UIManager.instance._PanelSaveMe.activeSelf);
        Assert.True(Playing("EnemyLeft", "Pursuit3", 0.8f) && Playing("EnemyCenter", "Pursuit1", 0.8f) && Playing("EnemyRight", "Pursuit2", 0.75f));
        float x = PlayerControler.instance.transform.position.x;
        Engine.Run(6f);
        // Resumed running covers about 240 x units in 6 s, within 1 unit, with no game over.
        Assert.Equal(x + 240f, PlayerControler.instance.transform.position.x, 1f);
        Assert.False(UIManager.instance._PanelOverGame.activeSelf);

        // With 1 gem against a price of 2, SaveMe opens the coin shop and takes nothing.
        Data._GemAll = 1;
        GameController.instance.SaveMe();
        Assert.True(UIManager.instance._PanelBuyCoin.activeSelf);
        Assert.Equal(1, Data._GemAll);
    }

    [Fact]
    public void ReviveByAdNeedsTheAdWatchedTakesNoGemsAndWithoutAnAdOnlyInitialises() {
        Crash(1, 1);
        // For the later checks to hold, the skipped ad must be shown, which uses up the stub's
        // ready ad; the result is set back to Finished at once because it is static and outlives
        // the test.
        Advertisement._Result = ShowResult.Skipped;
        GameController.instance.ViewAds();
        Advertisement._Result = ShowResult.Finished;
        Assert.True(UIManager.instance._PanelSaveMe.activeSelf && !Playing("EnemyLeft", "Pursuit3", 0.8f));
        // With no ad ready, this call only initialises; the next one shows the finished ad and
        // revives.
        GameController.instance.ViewAds();
        string log = Log(() => GameController.instance.ViewAds());
        Assert.Contains("Advertisement shown", log);
        Assert.False(UIManager.instance._PanelSaveMe.activeSelf);
        // A revive by ad takes no gems and leaves the price at 1.
        Assert.Equal(1, Data._GemAll);
        Assert.Equal(1, PanelSaveMeController.instance._GemNumSaveMeCurrent);
        Assert.True(Playing("EnemyLeft", "Pursuit3", 0.8f));

        // The ad is used up, so after a second crash ViewAds shows nothing, only makes an ad ready
        // and leaves the revive panel up.
        GameController.instance.collidedWithObstacle(1);
        Engine.Run(2.1f);
        Assert.DoesNotContain("Advertisement shown", Log(() => GameController.instance.ViewAds()));
        Assert.True(UIManager.instance._PanelSaveMe.activeSelf);
        Assert.True(Advertisement.IsReady());
    }

    [Fact]
    public void GameOverKeepsBeatenRecordsAddsTotalsAndSavesThem() {
        StartRun();
        // A best score of 100000 cannot be beaten in 60 s, so it must be saved unchanged while the
        // distance record is replaced.
        Data._ScoreMax1Run = 100000;
        Data._DistanceTotal = 50;
        Engine.Run(60f);
        int distance = Data._Distance1RunCurrent;
        GameController.instance.OverGame();
        string saved = File.ReadAllText("PlayerPrefs.txt");
        // OverGame must save, so the file the PlayerPrefs stub writes in the working folder holds
        // the totals: 50 plus this run's distance.
        Assert.Contains("ScoreMax1Run=100000", saved);
        Assert.Contains("DistanceMax1Run=" + distance, saved);
        Assert.Contains("DistanceTotal=" + (50 + distance), saved);
        Assert.Contains("ChallengeDistanceDone=1", saved);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(UIManager.instance._PanelOverGame.activeSelf);
        // Time scale 0 keeps the player still after game over.
        float x = PlayerControler.instance.transform.position.x;
        Engine.Run(1f);
        Assert.Equal(x, PlayerControler.instance.transform.position.x);
    }

    [Fact]
    public void StoreMenuStopsTheRunAndShowsTheMenu() {
        StartRun();
        Engine.Run(1f);
        GameController.instance.ShowStoreMenu();
        // The store menu stops the run: x holds still over a further second.
        float x = PlayerControler.instance.transform.position.x;
        Engine.Run(1f);
        Assert.Equal(x, PlayerControler.instance.transform.position.x);
        Assert.True(UIManager.instance._PanelMenu.activeSelf);
    }

    [Fact]
    public void AdsAndPurchasesReachTheirServices() {
        Assert.Contains("Rewarded video shown", Log(() => GameController.instance.ShowRewardedAds()));
        // The purchase is checked by its log lines, whose product id ends in the amount 1000.
        string log = Log(() => GameObject.Find("Shop").SendMessage("BuyGoldClick", 1000));
        Assert.Contains("Thực hiện thanh toán", log);
        Assert.Contains("thanh toán: kaka.gold.g1000", log);
    }

    [Theory]
    [InlineData("SoundBackground", "PlayBackground", 0, "Music")]
    [InlineData("SoundBackground", "PlayBird", 1, "Bird")]
    [InlineData("SoundBackground", "PlayStream", 2, "Stream")]
    [InlineData("SoundBackground", "PlayCaveSound", 3, "Cave")]
    [InlineData("SoundBackground", "PlaySnowSound", 4, "Snow")]
    [InlineData("SoundObstruct", "Play_CarlivorousPlant", 0, "CarlivorousPlant")]
    [InlineData("SoundObstruct", "PlayTreeJump", 0, "TreeJump")]
    [InlineData("SoundObstruct", "PlayTream", 0, "Tream")]
    [InlineData("SoundObstruct", "PlayEnemyJump", 0, "EnemyJump")]
    [InlineData("SoundObstruct", "PlayMonkey", 0, "Monkey")]
    [InlineData("SoundObstruct", "Playanimal", 0, "Animal")]
    [InlineData("SoundObstruct", "PlaySnake", 0, "Snake")]
    [InlineData("SoundGame", "PlayCollectCoin", 0, "Coin")]
    [InlineData("SoundGame", "PlayCollectItem", 0, "Item")]
    [InlineData("SoundEnemy", "PlayFlapping", 0, "Flapping")]
    [InlineData("SoundEnemy", "PlayPersuit", 0, "Pursuit")]
    [InlineData("SoundEnemy", "PlayEvict", 0, "Evict")]
    [InlineData("SoundEnemy", "PlayStart", 0, "EnemyStart")]
    public void EachSoundPlaysItsClipAndStopsWhenItsSettingIsOff(string owner, string method, int source, string clip) {
        // Each row names the object, its message, the AudioSource index and a clip-name prefix;
        // the clip must be the only one sounding, and with Music off for background or Sound off
        // for the rest the same message sounds nothing.
        SoundControler.instance.OverGame();
        GameObject.Find(owner).SendMessage(method, true);
        Assert.Single(Sounding(owner, source), c => c.StartsWith(clip));
        if (owner == "SoundBackground") {
            Data._Music = false;
        } else {
            Data._Sound = false;
        }
        GameObject.Find(owner).SendMessage(method, true);
        Assert.Empty(Sounding(owner, source));
    }

    [Fact]
    public void AnimalSoundPlaysOncePerApproach() {
        StartRun();
        // Animal sounds 5.1 s into the run; once stopped it does not start again by itself, but
        // moving the player to x 250 sounds it again.
        Engine.Run(5.1f);
        Assert.Equal(new[] { "Animal" }, Sounding("SoundObstruct"));
        SoundObstructController.instance.Stop();
        Engine.Run(1f);
        Assert.Empty(Sounding("SoundObstruct"));
        Engine.Run(2f);
        PlayerControler.instance.transform.position = new Vector3(250f, 0f, 0f);
        Engine.Run(0.05f);
        Assert.Equal(new[] { "Animal" }, Sounding("SoundObstruct"));
    }

    [Fact]
    public void AttackEnemyDropsOncePerApproachAndRewindsAfter() {
        StartRun();
        // At 12.6 s into the run the attack enemy plays Down with the tree jump sound, and it has
        // stopped 2.2 s later.
        Engine.Run(12.6f);
        Assert.True(Playing("PatchAttack", "Down"));
        Assert.Equal(new[] { "TreeJump" }, Sounding("SoundObstruct"));
        Engine.Run(2.2f);
        Assert.False(GameObject.Find("PatchAttack").GetComponent<Animation>().isPlaying);
        // Playing Down by hand later and running 1 s must leave its time within 0.1 s of the
        // start, so the clip is held rewound.
        Engine.Run(1.5f);
        Animation down = GameObject.Find("PatchAttack").GetComponent<Animation>();
        down.Play("Down");
        Engine.Run(1f);
        Assert.True(down.IsPlaying("Down"));
        Assert.InRange(down["Down"].time, 0f, 0.1f);
    }

    [Fact]
    public void TestBenchButtonsPlayTheirClipsAndTheMapStaysPut() {
        GameObject bench = GameObject.Find("Test");
        // Each pair is a bench message and the clip it must play on Model.
        foreach (string[] pair in new[] { new[] { "btnRun", "run" }, new[] { "btnJump", "jump" }, new[] { "btnLeft", "left" }, new[] { "btnRight", "right" }, new[] { "btnRewindCrossFace", "jump" }, new[] { "btnCrossFaceRight", "right" }, new[] { "btnIdle", "Idle_1" } }) {
            bench.SendMessage(pair[0], null);
            Assert.True(Playing("Model", pair[1]));
        }
        // Idle_1 moves on to Idle_2 within 2.1 s.
        Engine.Run(2.1f);
        Assert.True(Playing("Model", "Idle_2"));
        // Rotating the map by 90 must put it at x 10, z 0 to three decimal places.
        bench.SendMessage("TestRotationMap", 90f);
        Vector3 map = GameObject.Find("Map").transform.position;
        Assert.Equal(10f, map.x, 3);
        Assert.Equal(0f, map.z, 3);
    }
}

/*
 * Each test drives the mission scene through MissionScene.Start and Run, the same commands the
 * console host reads, and then checks the scene's objects, the saved PlayerPrefs and the lines
 * written to standard error. The constructor clears static fields, points PlayerPrefs at a fresh
 * file and captures standard error. Tests can't run in parallel because the scene, the Host lists,
 * Time and PlayerPrefs are all static. Start(level) loads a saved level and plays past the first
 * second, and Play then sends commands in order.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/jobs.md, then the rules that the jobs rest on. Each test starts from
/// clean PlayerPrefs and static state, loads the mission scene as the example builds it and plays it
/// with the example's own commands. The ad, analytics and link calls are read from the lines that
/// their stand-ins write to standard error. gameplay's Update waits out the first second of play.
/// </summary>
public class MissionSceneTests : IDisposable
{
    /// <summary>
    /// Collects every line written to Console.Error, which includes ad, analytics, link and
    /// Debug.Log output. Assertions search this text.
    /// </summary>
    readonly StringWriter log = new StringWriter();
    readonly TextWriter stderr = Console.Error;

    /// <summary>
    /// These helpers read through MissionScene.game on each call, so after a reload they see the
    /// new scene's objects.
    /// </summary>
    static gameplay game => MissionScene.game;
    static GameObject player => game.Tiger[0].gameObject;
    static eatgameplay eater => player.GetComponent<eatgameplay>();
    static StatusC status => player.GetComponent<StatusC>();
    static string clip => player.GetComponent<Animation>().lastPlayed;

    /// <summary>
    /// xUnit makes a new instance for each test. The loop resets each static field of the assembly
    /// that holds gameplay to its default, except constants and readonly fields. Readonly lists
    /// such as SceneManager.scenes survive between tests, which is why MissionScene.Start registers
    /// scenes only once.
    /// </summary>
    public MissionSceneTests()
    {
        foreach (var field in typeof(gameplay).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (!field.IsLiteral && !field.IsInitOnly)
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        // A new GUID file doesn't exist yet, and setting path drops any values already loaded.
        // Each test therefore starts with empty prefs and never reads another run's file.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        Console.SetError(log);
    }

    public void Dispose() => Console.SetError(stderr);

    /// <summary>
    /// Calls Run directly, without Main's catch, so a FormatException fails the test instead of
    /// printing "unknown command".
    /// </summary>
    static void Play(params string[] commands)
    {
        foreach (var command in commands) MissionScene.Run(command);
    }

    // Loads the scene, on a saved level where one is given, and plays its first second.
    static void Start(int level = 0)
    {
        if (level > 0)
        {
            // The first test shows a first launch saving StartLevel 2. Setting it here, with
            // Level, sets the saved level before the scene loads.
            PlayerPrefs.SetInt("StartLevel", 2);
            PlayerPrefs.SetInt("Level", level);
        }
        MissionScene.Start();
        // 61 frames move the clock 61/60 ≈ 1.017 s, just past the second that gameplay's Update
        // waits at the start of play.
        Play("61");
    }

    [Fact]
    public void SceneStartSavesTheFirstLaunchHidesPanelsAndDressesTheTigers()
    {
        PlayerPrefs.SetInt("setTexture", 2);
        MissionScene.Start();
        // One frame runs Start on every active script.
        Play("1");
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal(2, PlayerPrefs.GetInt("StartLevel"));
        Assert.Equal("0", game.totalScoreScene.text);
        Assert.False(game.Success.activeSelf || game.pause.activeSelf || game.info.activeSelf || game.Enemy.Any(e => e.activeSelf));
        Assert.All(game.TigerForText, r => Assert.Same(game.texture[2], r.material.mainTexture));
        // Nothing was saved before this start, and no interstitial is shown.
        Assert.DoesNotContain("ShowInterstitial", log.ToString());

        // With Level 3 saved, a reload shows an interstitial with argument 0.
        PlayerPrefs.SetInt("Level", 3);
        MissionScene.Start();
        Play("1");
        Assert.Contains("ConsoliAds.ShowInterstitial(0)", log.ToString());
    }

    [Fact]
    public void EachLevelTurnsOnItsOwnEnemiesAndTigers()
    {
        Start();
        // With no saved level the scene plays level 1.
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 22, 23 }, ActiveEnemies());
        Start(9);
        Assert.Equal(Enumerable.Range(29, 7), ActiveEnemies());
        Assert.True(game.Tiger[3].gameObject.activeSelf);
        Assert.False(player.activeSelf);
        // On level 11 the player stays hidden after a further frame as well.
        Start(11);
        Play("1");
        Assert.False(player.activeSelf);
    }

    static int[] ActiveEnemies() => Enumerable.Range(0, game.Enemy.Length).Where(n => game.Enemy[n].activeSelf).ToArray();

    [Fact]
    public void AKillAddsToTheScoreAndGrowsTheBar()
    {
        Start();
        // The kill only sets static flags. The frame after it is where the scene counts the kill.
        Play("kill deer", "1");
        Assert.Equal(300, PlayerPrefs.GetInt("Totalscore"));
        Assert.Equal("300", game.totalScoreScene.text);
        Assert.Equal(0.8f, game.lvlimg.fillAmount);
        Assert.Equal("80%", game.lvltxt.text);
        Start(17);
        // The same kill fills the bar less on level 17: 0.1 instead of 0.8.
        Play("kill deer", "1");
        Assert.Equal(0.1f, game.lvlimg.fillAmount);
    }

    [Fact]
    public void AFullBarShowsSuccessThenSetsUpTheNextLevel()
    {
        Start();
        // After the second kill's frame, 110 frames are too few for Success and 120 are enough.
        Play("kill deer", "1", "kill deer", "1", "110");
        Assert.False(game.Success.activeSelf);
        Play("10");
        Assert.True(game.Success.activeSelf);
        Assert.Contains("GameAnalytics.NewProgressionEvent(Complete, Levels, Level1", log.ToString());
        Play("1");
        Assert.Equal("900", game.totalScoreScene.text);
        // After Success, 125 more frames reach the setup of level 2: Level becomes 2, the bar is
        // empty and Enemy[5] is on.
        Play("125");
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Contains("ConsoliAds.ShowInterstitial(1)", log.ToString());
        Assert.Equal(0, game.lvlimg.fillAmount);
        Assert.Equal("0", game.lvltxt.text);
        Assert.True(game.Enemy[5].activeSelf);
    }

    [Fact]
    public void TheBarStopsAtFullAndSuccessStartsOnce()
    {
        Start();
        Play("kill deer", "1", "kill deer", "1", "kill deer", "1");
        Assert.Equal("100%", game.lvltxt.text);
        Play("300");
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        // The total is the three kills plus one extra 300, and Level is 2. Success therefore ran
        // once, even though a kill arrived after the bar was full.
        Assert.Equal(3 * 300 + 300, PlayerPrefs.GetInt("Totalscore"));
    }

    [Fact]
    public void FindingTheMateOnLevelFourCelebratesThenSucceeds()
    {
        Start(4);
        // Another second of play on level 4 brings up the info panel.
        Play("60");
        Assert.True(game.info.activeSelf);
        var finder = game.TigerMate.GetComponent<findMate>();
        var sound = game.TigerMate.GetComponent<AudioSource>();
        // The mate stands at (40,0,40), so this puts the tiger about 2.83 units away from it.
        Play("move 38 0 38", "2");
        Assert.Equal("EndRest", game.TigerMate.GetComponent<Animation>().lastPlayed);
        Assert.True(finder.love.activeSelf && finder.jashn.activeSelf && sound.isPlaying);
        Assert.Same(finder.attackSound, sound.clip);
        Play("120");
        Assert.True(game.Success.activeSelf);
        Play("180");
        // 180 frames after Success, the hearts, the celebration and the sound are all off again.
        Assert.False(finder.love.activeSelf || finder.jashn.activeSelf || sound.isPlaying);
    }

    [Fact]
    public void FoodBroughtOnLevelSevenShowsAtTheCaveAndTheMateEndsTheLevel()
    {
        Start(7);
        Play("kill fox", "1");
        Assert.True(eater.pickbtn.activeSelf);
        Assert.False(eater.eatbtn.activeSelf);
        // PickUp runs at once through Click, and the frame that follows plays Eating.
        Play("click PickUp", "1");
        Assert.Equal("Eating", clip);
        Play("65");
        // FindGameObjectWithTag returns null because the carcass was removed from Host.objects at
        // the end of a frame.
        Assert.Null(GameObject.FindGameObjectWithTag("ragdol"));
        Assert.True(game.deadAnimal[0].activeSelf);
        // (-30,0,25) is tigermatePos, which Build sets.
        Play("move -30 0 25", "125");
        Assert.True(game.Success.activeSelf);
    }

    [Fact]
    public void DeathReloadsTheSceneWithTheTigerAtItsSpawnAndCountersZero()
    {
        Start();
        var first = game;
        Play("move 5 0 5", "1");
        // The test sets a counter by hand so it can check that the reload clears it.
        gameplay.fox = 3;
        Play("die", "1");
        Assert.Contains("GameAnalytics.NewProgressionEvent(Fail", log.ToString());
        // After 125 frames the scene is rebuilt, so game refers to a new gameplay.
        Play("125");
        Assert.NotSame(first, game);
        Assert.Contains("ConsoliAds.ShowInterstitial(2)", log.ToString());
        Play("62");
        // tigerPos is never moved in Build, so the tiger is expected back at (0,0,0).
        Assert.Equal(game.tigerPos.position, game.Tiger[0].position);
        Assert.Equal(0, gameplay.fox);
    }

    [Fact]
    public void TheNextStartPutsTheTigerWhereItStood()
    {
        Start();
        Play("move 5 0 7", "1");
        // The program quits and starts again: PlayerPrefs are saved and read back from the file.
        PlayerPrefs.Save();
        // Assigning the same path drops the values in memory, so the next read loads the file just
        // written, as a new program start would.
        PlayerPrefs.path = PlayerPrefs.path;
        MissionScene.Start();
        Play("61");
        Assert.Equal(new Vector3(5, 0, 7), game.Tiger[0].position);
    }

    [Fact]
    public void TheSkyStepsEveryThreeMinutesAndLeavesFallAtEightySeconds()
    {
        Start();
        Assert.Equal("day", RenderSettings.skybox.name);
        Assert.Equal(AmbientMode.Trilight, RenderSettings.ambientMode);
        Play("5040"); // 85 s
        Assert.True(game.Leaves.activeSelf);
        // At this point the scene's scripts are running exactly one coroutine.
        Assert.Equal(1, Routines());
        Play("2400"); // 125 s
        Assert.False(game.Leaves.activeSelf);
        Play("3400"); // 181.7 s
        Assert.Equal("day", RenderSettings.skybox.name);
        Assert.Equal(new Color(0x68 / 255f, 0x55 / 255f, 0x28 / 255f, 1), RenderSettings.ambientSkyColor);
        Play("10800"); // 361.7 s
        Assert.Equal("dusk", RenderSettings.skybox.name);
        Play("10800"); // 541.7 s
        Assert.Equal("night", RenderSettings.skybox.name);
        Assert.Equal(AmbientMode.Skybox, RenderSettings.ambientMode);
    }

    // The coroutines that the scene's scripts are running.
    static int Routines() => ((System.Collections.ICollection)typeof(Host).GetField("routines", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Count;

    [Fact]
    public void AnimalInfoShowsTheGridThenOneAnimalThenTheSceneAgain()
    {
        Start();
        // No frame is needed between clicks: Click invokes the method immediately.
        Play("click InfoPanelOpen");
        Assert.True(game.InfoCam.activeSelf && game.infoCanvas.activeSelf && game.Animalsicon.activeSelf);
        Assert.False(game.SceneCam.activeSelf || game.attackbtn.activeSelf || game.health.activeSelf || RenderSettings.fog);
        // The "3" is converted to the method's parameter type before the call.
        Play("click animalInfoFunction 3");
        Assert.True(game.Animals[3].activeSelf && game.Animalsinfo[3].activeSelf && game.BackBtn.activeSelf);
        Assert.False(game.Animalsicon.activeSelf);
        Play("click BackToIcon");
        Assert.True(game.Animalsicon.activeSelf);
        Assert.False(game.Animals[3].activeSelf || game.BackBtn.activeSelf);
        Play("click EndAllinfo");
        Assert.True(game.SceneCam.activeSelf && game.attackbtn.activeSelf && game.health.activeSelf && RenderSettings.fog);
        Assert.False(game.InfoCam.activeSelf || game.infoCanvas.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheShopPreviewsAModelAndTheGameLinksOpenStorePages()
    {
        Start();
        Play("click InappPanel");
        Assert.True(game.inappPanel.activeSelf && game.Animals[16].activeSelf);
        Play("click moreGamesPanel");
        Assert.True(game.moreGames.activeSelf);
        Assert.False(game.inappPanel.activeSelf || game.Animals[16].activeSelf);
        Play("click FuriousTiger", "click FuriousBear", "click Furiousdragon");
        // Distinct counts unrepeated lines, so three means each button opened a different https
        // link.
        Assert.Equal(3, log.ToString().Split('\n').Where(l => l.StartsWith("Application.OpenURL(https://")).Distinct().Count());
    }

    [Fact]
    public void PauseStopsTimeAndTheMenuResumesRestartsOrLeaves()
    {
        Start();
        Play("click exit");
        Assert.True(game.pause.activeSelf);
        Assert.False(game.attackbtn.activeSelf || game.AllCanvases.activeSelf || game.Map.activeSelf || game.health.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Play("click Resume");
        Assert.True(game.attackbtn.activeSelf && game.AllCanvases.activeSelf && game.Map.activeSelf && game.health.activeSelf);
        Assert.False(game.pause.activeSelf);
        Assert.Equal(1, Time.timeScale);
        var first = game;
        Play("click Restart");
        Assert.NotSame(first, game);
        // Scene 0 builds nothing, and the unload leaves Host.objects empty.
        Play("click mainmenu");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Empty(Host.objects);
    }

    [Fact]
    public void PauseHoldsTheSuccessWait()
    {
        Start();
        // With timeScale at 0, RunFrame's deltaTime is 0, so the clock stands still through 600
        // frames and no timed wait can end.
        Play("kill deer", "1", "kill deer", "1", "click exit", "600");
        Assert.False(game.Success.activeSelf);
        // After Resume, 125 frames are enough, as in the test without a pause.
        Play("click Resume", "125");
        Assert.True(game.Success.activeSelf);
    }

    [Fact]
    public void AFinishedVideoAddsToTheScoreAndAZoneNotReadyGivesNothing()
    {
        Start();
        // Advertisement.IsReady reports only "rewardedVideo" as ready, and Show always reports a
        // finished video.
        Play("click watchVideo1", "1");
        Assert.Equal("300", game.totalScoreScene.text);
        // A zone that isn't ready adds nothing, so the score stays at 300.
        Play("click ShowAd otherZone", "1");
        Assert.Equal("300", game.totalScoreScene.text);
    }

    [Fact]
    public void EatingACarcassHealsTheTigerAndRemovesIt()
    {
        Start();
        Play("enter food player", "1");
        Assert.True(eater.eatbtn.activeSelf);
        Play("exit food player", "1");
        Assert.False(eater.eatbtn.activeSelf);
        Play("kill deer", "1");
        Assert.True(eater.eatbtn.activeSelf);
        // The second kill leaves two carcasses. Eat then sets press, and two seconds later
        // eatgameplay.end is set.
        Play("kill deer", "click Eat", "1");
        Assert.Equal("Eating", clip);
        // 185 frames is about 3.1 s, which is past eat's two-second wait. The meal takes health
        // from 100 to 140 and removes one of the two carcasses.
        Play("185");
        Assert.Equal(140, status.health);
        Assert.Single(Host.objects, o => o.tag == "ragdol");
        Assert.True(eatgameplay.popshow);
    }

    [Fact]
    public void AMealDoesNotRaiseHealthFrom200()
    {
        Start();
        status.health = 200;
        // The meal leaves a health of 200 unchanged.
        Play("kill deer", "1", "click Eat", "185");
        Assert.Equal(200, status.health);
    }

    [Fact]
    public void ACarcassOnLevelSixOffersNeitherEatingNorPicking()
    {
        Start(6);
        Play("kill deer", "1");
        Assert.False(eater.eatbtn.activeSelf || eater.pickbtn.activeSelf);
    }

    [Fact]
    public void DrinkingInTheWaterRaisesManaUntilThePlayerLeaves()
    {
        Start();
        var button = MissionScene.zones["water"].GetComponent<Enterwater>().Waterbtn;
        Play("enter water player", "1");
        Assert.True(button.activeSelf);
        Play("click Drink", "10");
        Assert.Equal("Eating", clip);
        // Over 10 frames, one sixth of a second, mana goes from 50 to 50.6.
        Assert.Equal(50.6f, status.mana, 0.001f);
        Play("exit water player", "10");
        Assert.False(button.activeSelf);
        // Leaving the water hides Waterbtn, and water's OnDisable clears drinkWater, so mana stays
        // at 50.6 for the next 10 frames.
        Assert.Equal(50.6f, status.mana, 0.001f);
    }

    [Fact]
    public void AnAnimalInTheWaterSwims()
    {
        Start();
        Play("enter water enemy", "1");
        Assert.True(Enterwater.swim);
        Play("exit water enemy", "1");
        Assert.False(Enterwater.swim);
    }

    [Fact]
    public void ThePlayerEnteringTheEnergyZoneSetsFuel()
    {
        Start();
        // Host.Enter sends the trigger message at once, so no frame is played.
        Play("enter energy player");
        Assert.True(energy.fuel);
    }

    [Fact]
    public void TheDenKnowsThePlayerAndTheCub()
    {
        Start();
        Play("enter den player");
        Assert.True(enterINDen.denEntrance);
        Play("exit den player");
        Assert.False(enterINDen.denEntrance);
        // The den tells the cub apart by its AIfriendC component.
        Play("enter den cub");
        Assert.True(enterINDen.denHasKids);
    }
}

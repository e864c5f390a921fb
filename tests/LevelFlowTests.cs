/*
 * Checks the level flow of GameDialogs, TimeController and the stopwatch under the test engine.
 * Level builds one level's scene on the main camera, with every dialog hidden and both spawners
 * disabled. OpenLevel resets the engine, makes Level the SceneLoaded hook, loads the given index
 * and steps twice, so any later load in a test rebuilds the same scene. Tests then call dialog
 * methods or click world buttons by name, and read Time.timeScale, PlayerPrefs, the ad calls
 * recorded in Engine.Calls and loadedLevel. The stopwatch tests skip Level and build a bare scene
 * after Engine.Reset.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelFlowTests
{
    /// <summary>A level's scene: the main camera with GameDialogs and TimeController, and GameManager.</summary>
    internal static GameDialogs Level()
    {
        Camera cam = Scene.MainCamera();
        var dialogs = cam.gameObject.AddComponent<GameDialogs>();
        var time = cam.gameObject.AddComponent<TimeController>();
        Scene.WireAll(dialogs);
        dialogs.Cam = cam;
        dialogs.fighter.AddComponent<RadarSystem>().enabled = false;
        // Every dialog and the fighter controls start hidden, so each test can see which one a
        // call shows.
        foreach (GameObject hidden in new[] { dialogs.success, dialogs.failed, dialogs.timesup, dialogs.gameover, dialogs.paused, dialogs.allBG, dialogs.loading, dialogs.fighter })
            hidden.SetActive(false);
        // The spawners start disabled, and Play is expected to enable them.
        dialogs.gameManager.name = "GameManager";
        var enemies = dialogs.gameManager.AddComponent<EnemySpawner>();
        enemies.enemies = new[] { Scene.Obj("Enemy", 1000) };
        enemies.spawnPoints = new[] { Scene.Obj("spawn1").transform, Scene.Obj("spawn2", 5).transform };
        enemies.enabled = false;
        var helpers = dialogs.gameManager.AddComponent<PlayerSpawner>();
        helpers.helpers = new[] { Scene.Obj("Helper", 1000) };
        helpers.spawnPoints = new[] { Scene.Obj("helperSpawn").transform };
        helpers.enabled = false;
        dialogs.gameManager.AddComponent<ScoreMeter>();
        // The kill-count label's Text shows enemyCounter on the next step.
        time.cam = cam;
        time.maincamera = cam.gameObject;
        time.EnemyKilled = Scene.Obj("EnemyKilled").AddComponent<RectTransform>();
        time.EnemyKilled.gameObject.AddComponent<Text>();
        return dialogs;
    }

    /// <summary>
    /// Returns the GameDialogs of the freshly built scene; the first engine call it records is the
    /// interstitial request.
    /// </summary>
    internal static GameDialogs OpenLevel(int index)
    {
        Engine.Reset();
        Engine.SceneLoaded = i => Level();
        Application.LoadLevel(index);
        Engine.Step();
        Engine.Step();
        return Camera.main.GetComponent<GameDialogs>();
    }

    /// <summary>
    /// True only when the fighter, the joystick and the shoot button are all active.
    /// </summary>
    static bool Controls(GameDialogs d) { return d.fighter.activeSelf && d.joyStick.activeSelf && d.btn_Shoot.activeSelf; }

    [Fact]
    public void LevelButtonsPlayPauseResumeAndWin()
    {
        GameDialogs d = OpenLevel(5);
        Assert.Equal("AdMob interstitial request " + AdNetworkID_Android.interstitialId, Engine.Calls[0]);
        // Survival mode is set before Play; Play then enables both spawners, spawns two enemies
        // and a helper, and hides MD.
        d.isServivalMode = true;
        d.Play();
        Engine.Step();
        Assert.True(d.gameManager.GetComponent<EnemySpawner>().enabled && d.gameManager.GetComponent<PlayerSpawner>().enabled);
        Assert.Equal(2, Enemies());
        Assert.NotNull(GameObject.Find("Helper(Clone)"));
        Assert.True(Controls(d) && d.fighter.GetComponent<RadarSystem>().enabled && d.GetComponent<TimeController>().enabled);
        Assert.False(d.MD.activeSelf);

        // Pause shows its dialog, stops time and hides the controls; after two pause-and-resume
        // rounds, Chartboost has been shown only once.
        d.Pause();
        Assert.True(d.paused.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Controls(d));
        d.Btn_Resume();
        d.Pause();
        d.Btn_Resume();
        Assert.False(d.paused.activeSelf || bar.gamepaused);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(Controls(d));
        Assert.Single(Engine.Calls.FindAll(c => c == "Chartboost show Default"));

        // Winning level 5 adds 100 to a cash of 50 and lifts the unlocked count from 2 to 4; the
        // interstitial show is the last call recorded.
        PlayerPrefs.SetInt("levels", 2);
        PlayerPrefs.SetInt("myCash", 50);
        d.Dia_Success();
        Assert.Equal("AdMob interstitial show " + AdNetworkID_Android.interstitialId, Engine.Calls[Engine.Calls.Count - 1]);
        Assert.Equal(150, PlayerPrefs.GetInt("myCash"));
        Assert.Equal(4, PlayerPrefs.GetInt("levels"));
        Assert.True(d.success.activeSelf && d.allBG.activeSelf);
        Assert.False(Controls(d));
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void WinningAnEarlierLevelNeverLowersTheUnlockedCount()
    {
        // Winning level 4 with 9 levels already unlocked leaves the count at 9.
        GameDialogs d = OpenLevel(4);
        PlayerPrefs.SetInt("levels", 9);
        d.Dia_Success();
        Assert.Equal(9, PlayerPrefs.GetInt("levels"));
    }

    [Fact]
    public void FailureDialogsShowTheirOwnDialog()
    {
        GameDialogs d = OpenLevel(4);
        // Each failure call shows its own dialog and pauses the game; three calls give three
        // interstitial shows.
        d.Dia_Failed();
        d.Dia_TimesUp();
        d.Dia_GameOver();
        Assert.True(d.failed.activeSelf && d.timesup.activeSelf && d.gameover.activeSelf && d.allBG.activeSelf);
        Assert.True(TimeController.isGamePaused);
        Assert.Equal(3, Engine.Calls.FindAll(c => c.StartsWith("AdMob interstitial show")).Count);
    }

    [Fact]
    public void WorldButtonsResumeRefillPlayAndLoadScenes()
    {
        GameDialogs d = OpenLevel(5);
        // The world buttons are found by name when clicked.
        GameObject play = Scene.Button("play", 0, 0);
        GameObject refill = Scene.Button("Button_refill", 2, 0);
        GameObject resume = Scene.Button("Button_resume", 4, 0);
        Scene.Click(play);
        Assert.True(Controls(d) && d.fighter.GetComponent<RadarSystem>().enabled);
        Assert.False(d.MD.activeSelf);
        d.Pause();
        // Refill during pause sets refillChecker and restarts time at 1.
        Scene.Click(refill);
        Assert.True(GameDialogs.refillChecker);
        Assert.Equal(1f, Time.timeScale);
        d.Pause();
        // TimeController is disabled by hand so the resume click can be seen enabling it again.
        d.GetComponent<TimeController>().enabled = false;
        Scene.Click(resume);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(d.paused.activeSelf);
        Assert.True(d.GetComponent<TimeController>().enabled);

        // From level 5 the world next button loads level 6, while Btn_Next in the next test loads
        // level 2.
        Scene.Click(Scene.Button("Button_restart", 6, 0));
        Assert.Equal(5, Application.loadedLevel);
        Scene.Click(Scene.Button("Button_next", 6, 0));
        Assert.Equal(6, Application.loadedLevel);
        Scene.Click(Scene.Button("Button_main", 6, 0));
        Assert.Equal(0, Application.loadedLevel);
        // The home button is checked from level 5 again, since the main button has already gone to
        // level 0.
        Application.LoadLevel(5);
        Engine.Step();
        Scene.Click(Scene.Button("home", 6, 0));
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void UiButtonsLoadScenes()
    {
        GameDialogs d = OpenLevel(5);
        d.Btn_Restart();
        Engine.Step();
        Assert.Equal(5, Application.loadedLevel);
        // Each load rebuilds the scene through Level, so GameDialogs is fetched again from the new
        // main camera.
        Camera.main.GetComponent<GameDialogs>().Btn_Next();
        Engine.Step();
        Assert.Equal(2, Application.loadedLevel);
        Camera.main.GetComponent<GameDialogs>().Home();
        Engine.Step();
        Assert.Equal(0, Application.loadedLevel);
        Application.LoadLevel(5);
        Engine.Step();
        Camera.main.GetComponent<GameDialogs>().Btn_Main();
        Engine.Step();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void CountdownHoldsWhilePausedAndEndsTheLevelOnce()
    {
        GameDialogs d = OpenLevel(3);
        TimeController time = d.GetComponent<TimeController>();
        // Level 3 starts with 90 s. A paused 10 s leaves that unchanged, and 91 unpaused seconds
        // end the level in a win worth 100 cash and 2 unlocked levels.
        Assert.Equal(90f, time.timeToCompleteLevel, 1);
        TimeController.enemyCounter = 3;
        Engine.Step();
        Assert.Equal("3", time.EnemyKilled.GetComponent<Text>().text);
        TimeController.isGamePaused = true;
        Engine.Run(10);
        Assert.Equal(90f, time.timeToCompleteLevel, 1);
        TimeController.isGamePaused = false;
        Engine.Run(91);
        Assert.True(d.success.activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("myCash"));
        Assert.Equal(2, PlayerPrefs.GetInt("levels"));
    }

    [Fact]
    public void KillTargetsEndTheLevelAndRespawnOnce()
    {
        GameDialogs d = OpenLevel(4);
        // On level 4, 5 kills bring the win between 0.4 and 0.6 s later, and the win stops time.
        TimeController.enemyCounter = 5;
        Engine.Run(0.4f);
        Assert.False(d.success.activeSelf);
        Engine.Run(0.2f);
        Assert.True(d.success.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        // On level 6 the two enemies from Play grow to 7 at 10 kills; 14 kills spawn no more, and
        // 15 win the level.
        d = OpenLevel(6);
        d.Play();
        Engine.Step();
        Assert.Equal(2, Enemies());
        TimeController.enemyCounter = 10;
        Engine.Run(1);
        Assert.Equal(7, Enemies());
        TimeController.enemyCounter = 14;
        Engine.Run(1);
        Assert.Equal(7, Enemies());
        Assert.False(d.success.activeSelf);
        TimeController.enemyCounter = 15;
        Engine.Run(1);
        Assert.True(d.success.activeSelf);
    }

    static int Enemies()
    {
        // Counts only spawned copies, so the Enemy template itself is left out.
        return System.Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Enemy(Clone)").Length;
    }

    [Fact]
    public void HeliCrashFailsTheLevelAndBackLeavesForTheLevelSelection()
    {
        GameDialogs d = OpenLevel(7);
        // A heli crash fails the level between 0.9 and 1.1 s later.
        TimeController.heliIsCrashed = true;
        Engine.Run(0.9f);
        Assert.False(d.failed.activeSelf);
        Engine.Run(0.2f);
        Assert.True(d.failed.activeSelf);

        // On Android, releasing Escape loads level 2.
        Engine.Platform = RuntimePlatform.Android;
        Engine.Release(KeyCode.Escape);
        Engine.Step();
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void StopwatchShowsWholeSecondsAndLeavesPausesOut()
    {
        Engine.Reset();
        var display = Scene.Obj("TimerDisplay").AddComponent<TextMesh>();
        // The Timer found below is not added by the test, so it comes from GamePlayScript's setup;
        // after the first step no object named timerForgame is active.
        Scene.Obj("GamePlay").AddComponent<GamePlayScript>();
        Engine.Step();
        Assert.False(GameObject.Find("timerForgame"));
        // After 5.1 s the display shows whole seconds only, "5Seconds".
        Engine.Run(5.1f);
        Assert.Equal("5Seconds", display.text);

        var timer = (Timer)Object.FindObjectOfType(typeof(Timer));
        // The 3 paused seconds are left out, so 5.1 plus 1 gives 6.
        timer.pause();
        Engine.Run(3);
        timer.resume();
        Engine.Run(1);
        Assert.Equal("6Seconds", display.text);
        Assert.Equal(6, timer.GetElapsedTime());

        // At 12.0 s of counted time the text still reads 11, and it turns to 12 only on the second
        // step after that.
        Engine.Run(5.9f);
        Assert.Equal("11Seconds", display.text);
        Engine.Step();
        Assert.Equal("11Seconds", display.text);
        Engine.Step();
        Assert.Equal("12Seconds", display.text);
    }

    [Fact]
    public void StopwatchIncrementAndDecrementMoveItAndResetPastTheEnds()
    {
        Engine.Reset();
        Scene.Obj("TimerDisplay").AddComponent<TextMesh>();
        var timer = Scene.Obj("Timer").AddComponent<Timer>();
        // After 6.1 s, Increment(2) lowers the reading to 4 and Decrement(1) raises it to 5;
        // Increment(10) would take it below zero and gives 0, and Decrement(100) after 3 more
        // seconds also gives 0.
        Engine.Run(6.1f);
        timer.Increment(2);
        Assert.Equal(4, timer.GetElapsedTime());
        timer.Decrement(1);
        Assert.Equal(5, timer.GetElapsedTime());
        timer.Increment(10);
        Assert.Equal(0, timer.GetElapsedTime());
        Engine.Run(3);
        timer.Decrement(100);
        Assert.Equal(0, timer.GetElapsedTime());
    }

    [Fact]
    public void LevelIntroShowsTheMissionAndTypesTheMessage()
    {
        GameDialogs d = OpenLevel(3);
        var intro = Scene.Obj("LevelStart");
        intro.AddComponent<AudioSource>();
        var start = intro.AddComponent<LevelStart>();
        // With levelStartTime at 1 s, the Md panel appears and TimeController is disabled
        // somewhere between 0.55 and 1.05 s.
        start.levelStartTime = 1f;
        start.Md = Scene.Hidden("Md");
        var message = Scene.Obj("Message");
        message.AddComponent<AudioSource>();
        var typing = message.AddComponent<MessageText>();
        typing.TM = Scene.Obj("MessageText").AddComponent<TextMesh>();

        // After 0.55 s five letters have been typed; the whole 26-character message is shown by
        // 2.75 s, with one sound played per character.
        Engine.Run(0.55f);
        Assert.Equal("Rescu", typing.TM.text);
        Assert.True(d.GetComponent<TimeController>().enabled);
        Engine.Run(0.5f);
        Assert.True(start.Md.activeSelf);
        Assert.False(d.GetComponent<TimeController>().enabled);
        Engine.Run(1.7f);
        Assert.Equal("Rescue the Area from Enemy", typing.TM.text);
        Assert.Equal(26, message.GetComponent<AudioSource>().played.Count);
        // The message text hides between 4.65 and 4.85 s.
        Engine.Run(1.9f);
        Assert.True(typing.TM.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.False(typing.TM.gameObject.activeSelf);
    }
}

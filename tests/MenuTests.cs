/*
 * Drives the menu and level-selection scripts the way a player would, and checks what they leave
 * behind. Every test resets Engine, builds the scene objects by hand with the Scene helpers and
 * advances frames with Engine.Step. It then checks active flags, PlayerPrefs,
 * Application.loadedLevel and the ordered Engine.Calls log. Scene.Click clicks the point under an
 * object and steps one frame, so the buttons are placed at distinct x and y. Tests that start from
 * Application.LoadLevel build the scene from Engine.SceneLoaded when that index loads, then step
 * twice before checking.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuStartsTheAdsAndItsButtonsWork()
    {
        Engine.Reset();
        // The ad start-up and the Escape exit dialogue are checked on Android here; the second
        // test shows that the dialogue stays hidden when the platform is not set.
        Engine.Platform = RuntimePlatform.Android;
        Camera cam = Scene.MainCamera();
        var menu = Scene.Obj("Menu").AddComponent<MainMenuButtonScript>();
        menu.cam = cam;
        menu.play = Scene.Button("play", 0, 0);
        // The renderer is added only so the test can read the gray tint that a click on Play
        // leaves.
        menu.play.AddComponent<SpriteRenderer>();
        menu.moreapps = Scene.Button("moreapps", 2, 0);
        menu.fb = Scene.Button("feedback", 4, 0);
        menu.dialogexit = Scene.Hidden("dialogexit");
        // Yes and No are children of the hidden dialogue, so they stay inactive until it opens;
        // their y of 3 keeps them off the row of main buttons at y 0.
        menu.yes = Scene.Button("yes", 0, 3, menu.dialogexit);
        menu.no = Scene.Button("no", 2, 3, menu.dialogexit);

        // The first frame must produce exactly these seven ad calls in this order, so any change
        // in the start-up order fails the test.
        Engine.Step();
        Assert.Equal(new[] {
            "AdMob Initialize " + AdNetworkID_Android.appId,
            "Chartboost cache Default",
            "AdMob banner " + AdNetworkID_Android.bannerId + " Bottom",
            "Heyzap start " + AdNetworkID_Android.HEYZAP_PUBLISHER_ID,
            "Heyzap fetch default",
            "Heyzap show default",
            "AdMob interstitial request " + AdNetworkID_Android.interstitialId }, Engine.Calls);

        // After clearing, the log holds only what the following clicks and key releases cause, and
        // the next assertion lists those calls in order across all of them.
        Engine.Calls.Clear();
        Scene.Click(menu.moreapps);
        Scene.Click(menu.fb);
        // A key release needs a following step before the dialogue state can be read.
        Engine.Release(KeyCode.Escape);
        Engine.Step();
        Assert.True(menu.dialogexit.activeSelf);
        Assert.False(menu.play.activeSelf || menu.fb.activeSelf || menu.moreapps.activeSelf);
        Scene.Click(menu.no);
        Assert.False(menu.dialogexit.activeSelf);
        Assert.True(menu.play.activeSelf && menu.fb.activeSelf && menu.moreapps.activeSelf);
        // Escape is released a second time to reopen the dialogue so that Yes can be clicked; the
        // expected list therefore holds two interstitial shows before Application.Quit.
        Engine.Release(KeyCode.Escape);
        Engine.Step();
        Scene.Click(menu.yes);
        Assert.Equal(new[] {
            "Application.OpenURL market://search?q=pub:PUBLISHER_NAME_PLACEHOLDER",
            "Application.OpenURL mailto:feedback@example.com?subject=Feedback",
            "AdMob interstitial show " + AdNetworkID_Android.interstitialId,
            "AdMob interstitial request " + AdNetworkID_Android.interstitialId,
            "AdMob interstitial show " + AdNetworkID_Android.interstitialId,
            "Application.Quit" }, Engine.Calls);

        // Application.Quit does not end the run here, so the dialogue is opened and dismissed once
        // more to show that Play still works afterwards and loads build index 2.
        Engine.Release(KeyCode.Escape);
        Engine.Step();
        Scene.Click(menu.no);
        Scene.Click(menu.play);
        Assert.Equal(Color.gray, menu.play.GetComponent<SpriteRenderer>().color);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void BackOutsideAndroidLeavesTheMainMenuAsItIs()
    {
        Engine.Reset();
        // Engine.Platform is left unset after Reset, so the Escape release must leave the dialogue
        // inactive.
        var menu = Scene.Obj("Menu").AddComponent<MainMenuButtonScript>();
        menu.cam = Scene.MainCamera();
        menu.dialogexit = Scene.Hidden("dialogexit");
        Engine.Step();
        Engine.Release(KeyCode.Escape);
        Engine.Step();
        Assert.False(menu.dialogexit.activeSelf);
    }

    /// <summary>
    /// Builds five pictures at x 0, 2, 4, 6 and 8, each with a hidden lock; the close button is the
    /// dialogue's only child and starts inactive, so the script must turn it on.
    /// </summary>
    static LevelSelectionSceneScript LevelSelection()
    {
        Scene.MainCamera();
        var go = Scene.Obj("LevelSelection");
        go.AddComponent<AudioSource>();
        var s = go.AddComponent<LevelSelectionSceneScript>();
        s.LevelPictures = new GameObject[5];
        s.Locks = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            s.LevelPictures[i] = Scene.Button("picture" + i, i * 2, 0);
            s.Locks[i] = Scene.Hidden("lock" + i);
        }
        s.levelLockedDialogue = Scene.Hidden("lockDialogue");
        Scene.Button("close", 0, 5, s.levelLockedDialogue).SetActive(false);
        s.Backbutton = Scene.Button("back", 0, -5);
        s.loading = Scene.Hidden("loading");
        return s;
    }

    [Fact]
    public void LevelPicturesLoadTheOpenLevelsAndLockTheOthers()
    {
        Engine.Reset();
        // With a saved count of 3, pictures 0 to 2 are open and pictures 3 and 4 show their locks.
        PlayerPrefs.SetInt("levels", 3);
        LevelSelectionSceneScript s = LevelSelection();
        Engine.Step();
        Assert.Equal(new[] { false, false, false, true, true }, System.Array.ConvertAll(s.Locks, l => l.activeSelf));

        GameObject close = s.levelLockedDialogue.transform.GetChild(0).gameObject;
        Scene.Click(s.LevelPictures[3]);
        Assert.True(s.levelLockedDialogue.activeSelf && close.activeSelf);
        // While the locked-level dialogue is up, a click on the open picture 1 loads nothing and
        // leaves loading hidden.
        Scene.Click(s.LevelPictures[1]);
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(s.loading.activeSelf);
        Scene.Click(close);
        Assert.False(s.levelLockedDialogue.activeSelf || close.activeSelf);

        // Once the dialogue is closed, picture 1 shows the loading object and loads build index 4.
        Scene.Click(s.LevelPictures[1]);
        Assert.True(s.loading.activeSelf);
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void LevelSelectionOpensTheFirstLevelOnAFreshSaveAndGoesBack()
    {
        Engine.Reset();
        // The scene is built only when index 2 loads; the test saves no level count and expects
        // the script to save 1.
        Engine.SceneLoaded = i => { if (i == 2) LevelSelection(); };
        Application.LoadLevel(2);
        Engine.Step();
        Engine.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("levels"));
        Scene.Click(GameObject.Find("back"));
        Assert.Equal(1, Application.loadedLevel);
    }

    /// <summary>
    /// The three buttons start with their colliders disabled and their locked markers active, so
    /// the test sees which ones the script enables and hides.
    /// </summary>
    static Levels NamedLevels()
    {
        Scene.MainCamera();
        var go = Scene.Obj("Levels");
        go.AddComponent<AudioSource>();
        var s = go.AddComponent<Levels>();
        s.levels = new GameObject[3];
        s.locked = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            s.levels[i] = Scene.Button("Level" + (i + 1), i * 2, 0);
            s.levels[i].GetComponent<BoxCollider>().enabled = false;
            s.locked[i] = Scene.Obj("locked" + i);
        }
        s.loading = Scene.Hidden("loading");
        s.buttonBack = Scene.Button("back", 0, -5);
        return s;
    }

    [Fact]
    public void NamedLevelsOpenByTheSavedCountAndLoadByName()
    {
        Engine.Reset();
        // Scene names fix the indices for loading by name: Level2 is at index 4, which is what a
        // click on levels[1] must load.
        Engine.Scenes = new[] { "Menu", "Select", "Levels", "Level1", "Level2", "Level3" };
        Engine.Platform = RuntimePlatform.Android;
        // A saved count of 2 opens the first two levels, so levels[1] gets its collider back while
        // levels[2] keeps it off and keeps its locked marker.
        PlayerPrefs.SetInt("levels", 2);
        Levels s = NamedLevels();
        Engine.Step();
        Assert.True(s.levels[1].GetComponent<BoxCollider>().enabled);
        Assert.False(s.levels[2].GetComponent<BoxCollider>().enabled);
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(s.locked, l => l.activeSelf));
        // On Android, Escape here goes through the Java exit-dialog calls and not through any
        // dialogue in the scene.
        Engine.Release(KeyCode.Escape);
        Engine.Step();
        Assert.Equal(new[] {
            "Java class com.unity.exitdialog.MainActivity",
            "Java com.unity.exitdialog.MainActivity.instance",
            "Java com.unity.exitdialog.MainActivity.CreateExitDialog",
            "Java com.unity.exitdialog.MainActivity.ShowExitDialog" }, Engine.Calls);

        // levels[2] has no enabled collider, so a click on it loads nothing.
        Scene.Click(s.levels[2]);
        Assert.Equal(0, Application.loadedLevel);
        Scene.Click(s.levels[1]);
        Assert.True(s.loading.activeSelf);
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void NamedLevelsBackButtonLoadsTheSceneBefore()
    {
        Engine.Reset();
        // Every loaded index builds the level list, so the back button clicked belongs to the
        // scene reached by LoadLevel(2), and it leads to scene 1.
        Engine.SceneLoaded = i => NamedLevels();
        Application.LoadLevel(2);
        Engine.Step();
        Engine.Step();
        Scene.Click(GameObject.Find("back"));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void PagedMenuShowsOnePageAndItsOpenLevels()
    {
        Engine.Reset();
        Scene.MainCamera();
        PlayerPrefs.SetInt("LevelOpenSuv_lvl1", 1);
        PlayerPrefs.SetInt("LevelOpenZoom_lvl2", 1);
        PlayerPrefs.SetInt("LevelOpenBoos_lvl4", 1);
        var slider = Scene.Obj("Slider").AddComponent<SliderMenu>();
        slider.next = Scene.Button("next", 5, 0);
        slider.previous = Scene.Button("previous", -5, 0);
        var page = Scene.Obj("Buttons").AddComponent<buttons>();
        // WireAll gives every unassigned GameObject field of buttons a fresh active object, so
        // each button and lock starts visible and only the script decides what is hidden.
        Scene.WireAll(page);

        Engine.Step();
        Assert.True(page.button00_1.activeSelf && page.button00_5.activeSelf);
        Assert.False(page.button01_1.activeSelf || page.button02_1.activeSelf);
        Assert.False(page.button00_Lock2.activeSelf || page.button01_Lock2.activeSelf);
        Assert.True(page.button00_Lock3.activeSelf && page.button01_Lock5.activeSelf);
        Assert.False(page.button02_Lock3.activeSelf);

        // Each next click raises SliderMenu.count by one, and the step lets the page redraw for
        // the new count.
        Scene.Click(slider.next);
        Engine.Step();
        Assert.Equal(1, SliderMenu.count);
        Assert.True(page.button01_1.activeSelf && page.button02_Lock2.activeSelf);
        Assert.False(page.button00_1.activeSelf || page.button00_Lock3.activeSelf || page.button02_Lock3.activeSelf);

        // Two more clicks from page 1 stop at 2, not 3, so the count is capped at 2.
        Scene.Click(slider.next);
        Scene.Click(slider.next);
        Engine.Step();
        Assert.Equal(2, SliderMenu.count);
        Assert.True(page.button02_1.activeSelf && page.button04_Lock4.activeSelf);
        Assert.False(page.button04_Lock5.activeSelf || page.button01_1.activeSelf);

        // Three previous clicks from 2 stop at 0, so the count never goes below zero.
        Scene.Click(slider.previous);
        Scene.Click(slider.previous);
        Scene.Click(slider.previous);
        Assert.Equal(0, SliderMenu.count);
    }
}

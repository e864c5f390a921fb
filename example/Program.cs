/*
 * Main empties the engine, gives it the build's scene list and a SceneLoaded callback that builds
 * scene 0, 2 or 3 from the helpers above, and leaves the other indexes empty. It then drives the
 * game by hand: one Step so the menu's behaviours start, a Click on each named button, and Run for
 * the level. The report at the end reads only the engine's records: objects still found by name,
 * Engine.Calls and PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the Unity player's part for the main menu, the level selection and the first
/// level. It makes each scene's objects when the scene loads, and runs frames: Play on the menu,
/// the first level's picture, then the level's countdown until it runs out.
/// </summary>
static class Program
{
    /// <summary>
    /// Every object is placed at z 10; when a parent is given, it is attached before the position
    /// is set, so x and y stay world coordinates.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, 10);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A raycast from a click can only hit an object that has a collider, so every clickable object
    /// is made here.
    /// </summary>
    static GameObject Button(string name, float x, float y, GameObject parent = null)
    {
        GameObject go = Obj(name, x, y, parent);
        go.AddComponent<BoxCollider>();
        return go;
    }

    static Camera MainCamera()
    {
        // The tag is what Camera.main and FindWithTag("MainCamera") look for; PlayerHealthSystem
        // finds GameDialogs through it.
        var go = new GameObject("Main Camera") { tag = "MainCamera" };
        return go.AddComponent<Camera>();
    }

    static void MainMenu()
    {
        var menu = Obj("Menu").AddComponent<MainMenuButtonScript>();
        menu.cam = MainCamera();
        menu.play = Button("play", 0, 0);
        menu.play.AddComponent<SpriteRenderer>();
        menu.moreapps = Button("moreapps", 3, 0);
        menu.fb = Button("feedback", 6, 0);
        // yes and no are children of dialogexit, so they stay hidden until dialogexit is shown.
        menu.dialogexit = Obj("dialogexit", active: false);
        menu.yes = Button("yes", 0, 3, menu.dialogexit);
        menu.no = Button("no", 3, 3, menu.dialogexit);
    }

    static void LevelSelection()
    {
        MainCamera();
        var go = Obj("LevelSelection");
        go.AddComponent<AudioSource>();
        var selection = go.AddComponent<LevelSelectionSceneScript>();
        // Four levels, with pictures at x 0, 3, 6 and 9 and every lock hidden at first.
        selection.LevelPictures = new GameObject[4];
        selection.Locks = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            selection.LevelPictures[i] = Button("level" + (i + 1), i * 3, 0);
            selection.Locks[i] = Obj("lock" + (i + 1), active: false);
        }
        selection.levelLockedDialogue = Obj("levelLockedDialogue", active: false);
        // The close button is hidden twice, by its own flag and by its inactive parent.
        Button("close", 0, 5, selection.levelLockedDialogue).SetActive(false);
        selection.Backbutton = Button("back", 0, -5);
        selection.loading = Obj("loading", active: false);
    }

    static void FirstLevel()
    {
        Camera cam = MainCamera();
        var dialogs = cam.gameObject.AddComponent<GameDialogs>();
        var time = cam.gameObject.AddComponent<TimeController>();
        var gameManager = Obj("GameManager");
        gameManager.AddComponent<EnemySpawner>().enabled = false;
        dialogs.Cam = cam;
        dialogs.gameManager = gameManager;
        dialogs.fighter = Obj("fighter", active: false);
        dialogs.fighter.AddComponent<RadarSystem>();
        // Each name must be a public instance field of GameDialogs; for any other name GetField
        // gives null and SetValue throws.
        foreach (string name in new[] { "success", "failed", "timesup", "gameover", "paused", "allBG", "btn_Shoot", "joyStick", "MD", "btn_Paused", "loading" })
            typeof(GameDialogs).GetField(name).SetValue(dialogs, Obj(name, active: false));
        time.cam = cam;
        time.maincamera = cam.gameObject;
        time.EnemyKilled = Obj("EnemyKilled").AddComponent<RectTransform>();
        time.EnemyKilled.gameObject.AddComponent<Text>();
    }

    static void Click(string name)
    {
        // Find throws here when no active object has that name; the world x and y become the mouse
        // position.
        Vector3 p = GameObject.Find(name).transform.position;
        Console.WriteLine("Click on " + name);
        Engine.Click(p.x, p.y);
        // This one frame consumes the click, and a level load it triggers happens at the end of
        // that same frame.
        Engine.Step();
    }

    static int Main()
    {
        Engine.Reset();
        // Only indexes 0, 2 and 3 build objects; loading GunSelection or Level2 would give an
        // empty scene.
        Engine.Scenes = new[] { "MainMenu", "GunSelection", "LevelSelection", "Level1", "Level2" };
        Engine.SceneLoaded = index =>
        {
            Console.WriteLine("Scene loaded: " + index + " " + Engine.Scenes[index]);
            if (index == 0) MainMenu();
            if (index == 2) LevelSelection();
            if (index == 3) FirstLevel();
        };
        // Reset sets the level to 0 without calling SceneLoaded, so the menu is built by this
        // direct call.
        Engine.SceneLoaded(0);
        Engine.Step();
        Click("play");
        // This frame runs Start on the new scene's objects before the next click arrives.
        Engine.Step();
        Click("level1");
        // 100 seconds at 0.02 s per frame is 5000 frames.
        Engine.Run(100f);

        // Every dialog starts inactive, and Find returns only active objects, so only dialogs that
        // were shown are printed.
        foreach (string name in new[] { "success", "failed", "timesup", "gameover" })
            if (GameObject.Find(name) != null) Console.WriteLine("Dialog that ends the level: " + name);
        Console.WriteLine("Ad and device calls:");
        foreach (string call in Engine.Calls) Console.WriteLine("  " + call);
        // This is 0 when nothing was ever saved under "levels".
        Console.WriteLine("Unlocked levels saved: " + PlayerPrefs.GetInt("levels"));
        return 0;
    }
}

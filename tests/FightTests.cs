/*
 * Exercises the melee fight on level 3 and several related enemy behaviours through the test
 * engine's simulated frames. Start builds a level with OpenLevel, adds two fighting enemies from
 * Enemy and a player whose enemyDetector holds both of them, then steps once. Each fight test then
 * drives time with Engine.Run or Engine.Step and checks animations, distances, static counters and
 * spawned clones. The other tests build small scenes of their own after a reset: followers and
 * guards, a catcher, and soldiers whose scene comes from Soldiers through the SceneLoaded hook, so
 * that every level load rebuilds it.
 */
using UnityEngine;
using Xunit;

public class FightTests
{
    /// <summary>
    /// Bundles what Start builds, so a test can reach the dialogs, both enemies, the health bar and
    /// the player's detector.
    /// </summary>
    class Fight
    {
        public GameDialogs dialogs;
        public GameObject player, enemy1, enemy2, bar;
        public enemyDetector detector;
    }

    /// <summary>An enemy that fights: child 0 is its body, whose two parts the hits repaint.</summary>
    static GameObject Enemy(int n, float z)
    {
        GameObject enemy = Scene.Obj("enemy" + n, 0, 0, z);
        enemy.AddComponent<BoxCollider>();
        enemy.AddComponent<Animation>();
        GameObject body = Scene.Obj("body", 0, 0, z, enemy);
        Scene.Obj("part0", 0, 0, z, body).AddComponent<MeshRenderer>();
        Scene.Obj("part1", 0, 0, z, body).AddComponent<MeshRenderer>();
        // The tag given here is the enemy's turn number: DetectEnemyNum.enemyTag starts at 1 and
        // moves to 2 once enemy1 dies.
        enemy.AddComponent<PlayerDetector>().tag = n;
        enemy.AddComponent<PlayerDetector2>().tag = n;
        // Chasing, facing and patrolling all start switched off; the fight test expects enemy1's
        // LookAtTarget to be enabled once its turn comes, while enemy2's stays off.
        enemy.AddComponent<followPlayer>().enabled = false;
        enemy.AddComponent<LookAtTarget>().enabled = false;
        var patrol = enemy.AddComponent<charterscript2>();
        // The patrol path gets two points, both at the enemy's own z.
        patrol.pathsGiven = Scene.Obj("path");
        Scene.Obj("point", 0, 0, z, patrol.pathsGiven);
        Scene.Obj("point", 0, 0, z, patrol.pathsGiven);
        patrol.enabled = false;
        return enemy;
    }

    static Fight Start()
    {
        var f = new Fight { dialogs = LevelFlowTests.OpenLevel(3) };
        // enemy1 stands 3.02 ahead on z and enemy2 stands 5 behind, so the player meets them in
        // that order.
        f.enemy1 = Enemy(1, 3.02f);
        f.enemy2 = Enemy(2, -5f);
        f.player = Scene.Obj("Player", tag: "Player");
        f.player.AddComponent<Animation>();
        f.player.AddComponent<AudioSource>();
        f.player.AddComponent<LookAtTarget2>().enabled = false;
        f.detector = f.player.AddComponent<enemyDetector>();
        f.detector.Enemies = new[] { f.enemy1, f.enemy2 };
        f.detector.player = f.player;
        // The hit effect, death effect and body-part templates sit at x 100; the fight test looks
        // for their "(Clone)" copies by name.
        f.detector.effect = Scene.Obj("hitEffect", 100);
        f.detector.effect2 = Scene.Obj("deathEffect", 100);
        f.detector.characterParts = Scene.Obj("bodyParts", 100);
        f.detector.newMaterial = new Material();
        f.player.AddComponent<DetectEnemyNum>();
        // Both enemies watch the same player and face it whenever their facing is switched on.
        foreach (GameObject e in f.detector.Enemies)
        {
            e.GetComponent<PlayerDetector>().player = e.GetComponent<PlayerDetector2>().player = f.player;
            e.GetComponent<LookAtTarget>().target = f.player.transform;
        }
        f.bar = Scene.Obj("bar2");
        f.bar.AddComponent<bar2>();
        // One step lets the new components run once before the test takes over the clock.
        Engine.Step();
        return f;
    }

    /// <summary>
    /// Returns the material on one of the body's two parts: part 0 changes on the first hit and
    /// part 1 on the second.
    /// </summary>
    static Material Paint(GameObject enemy, int part)
    {
        return enemy.transform.GetChild(0).GetChild(part).GetComponent<MeshRenderer>().material;
    }

    [Fact]
    public void PlayerBeatsTwoEnemiesInTurn()
    {
        Fight f = Start();
        Assert.Equal(1, DetectEnemyNum.enemyTag);
        Engine.Run(0.7f);
        Assert.Equal("walk", f.enemy1.GetComponent<Animation>().playing);
        // enemy1 is expected to walk in and stop about 1.47 from the player within 0.7 s, while
        // the player turns to face it.
        Assert.Equal(1.47f, Vector3.Distance(f.enemy1.transform.position, f.player.transform.position), 2);
        Assert.Same(f.enemy1.transform, f.player.GetComponent<LookAtTarget2>().target);
        Assert.True(f.enemy1.GetComponent<LookAtTarget>().enabled);
        Assert.False(f.enemy2.GetComponent<LookAtTarget>().enabled);

        // Bar width taken before the enemy's attack, so the next check can see it shrink.
        float full = f.bar.transform.localScale.x;
        Engine.Run(1.2f);
        Assert.Equal("action", f.enemy1.GetComponent<Animation>().playing);
        Assert.Equal("react", f.player.GetComponent<Animation>().playing);
        Assert.True(f.bar.transform.localScale.x < full);
        Assert.Single(f.player.GetComponent<AudioSource>().played);
        Engine.Run(2.2f);
        Assert.Equal("idle", f.player.GetComponent<Animation>().playing);

        // Three punches, each followed by 0.2 s: the first two make enemy1 react and repaint part
        // 0 and then part 1; the third kills it and raises enemyCounter to 1, so the loop stops
        // before the reaction checks.
        for (int hit = 1; hit <= 3; hit++)
        {
            f.detector.btn_Punch();
            Engine.Run(0.2f);
            Assert.Equal(hit == 3 ? 1 : 0, TimeController.enemyCounter);
            if (hit == 3) break;
            Assert.Equal("react", f.enemy1.GetComponent<Animation>().playing);
            Assert.Same(f.detector.newMaterial, Paint(f.enemy1, hit - 1));
            if (hit == 1) Assert.Null(Paint(f.enemy1, 1));
            // Waits out the reaction before the next punch, because a punch landing during a
            // reaction does not count, as the next test shows.
            Engine.Run(2f);
        }
        // A destroyed Unity object compares as false, so this checks that the third hit removed
        // enemy1.
        Assert.False(f.enemy1);
        Assert.NotNull(GameObject.Find("deathEffect(Clone)"));
        // Within a second the death effect clone is gone, the body-parts clone has appeared and
        // the turn has passed to enemy2.
        Engine.Run(1f);
        Assert.Null(GameObject.Find("deathEffect(Clone)"));
        Assert.NotNull(GameObject.Find("bodyParts(Clone)"));
        Assert.Equal(2, DetectEnemyNum.enemyTag);
        Engine.Run(1f);
        Assert.Null(GameObject.Find("bodyParts(Clone)"));
        Engine.Run(0.5f);
        Assert.True(Vector3.Distance(f.enemy2.transform.position, f.player.transform.position) <= 1.5f);
        Assert.Same(f.enemy2.transform, f.player.GetComponent<LookAtTarget2>().target);
        // A kick on the new enemy counts as its first hit.
        f.detector.btn_Kick();
        Engine.Step();
        Assert.Equal(1, enemyDetector.enemyLifeCount);
        Assert.Equal("kick", f.player.GetComponent<Animation>().playing);
    }

    [Fact]
    public void HitsCountOncePerReactionAndOnlyInOneBout()
    {
        Fight f = Start();
        Engine.Run(0.8f);
        // The first punch counts; the kick and punch in the next frame land during the same
        // reaction and leave the count at 1.
        f.detector.btn_Punch();
        Engine.Step();
        f.detector.btn_Kick();
        f.detector.btn_Punch();
        Engine.Step();
        Assert.Equal(1, enemyDetector.enemyLifeCount);
        // Once the 2.2 s reaction has passed, a kick counts again and the count reaches 2.
        Engine.Run(2.2f);
        f.detector.btn_Kick();
        Engine.Step();
        Assert.Equal(2, enemyDetector.enemyLifeCount);

        // Moving the player to z -2.5 takes it away from enemy1 and toward enemy2; this resets the
        // hit count to 0 and stops the player facing anyone.
        f.player.transform.position = new Vector3(0, 0, -2.5f);
        Engine.Step();
        Assert.Equal(0, enemyDetector.enemyLifeCount);
        Assert.False(f.player.GetComponent<LookAtTarget2>().enabled);
        // Once enemy2 has closed to under 1.5, a punch starts a fresh count at 1.
        Engine.Run(2.2f);
        Assert.True(PlayerDetector.distance < 1.5f);
        f.detector.btn_Punch();
        Engine.Step();
        Assert.Equal(1, enemyDetector.enemyLifeCount);
    }

    [Fact]
    public void EmptyBarFailsTheFight()
    {
        Fight f = Start();
        // A nearly empty bar runs out under the enemy's attacks, but the failure dialog appears
        // only between 0.74 and 0.84 s, after the bar has reached zero.
        f.bar.transform.localScale = new Vector3(0.001f, 1, 1);
        Engine.Run(0.74f);
        Assert.True(f.bar.transform.localScale.x <= 0);
        Assert.False(f.dialogs.failed.activeSelf);
        Engine.Run(0.1f);
        Assert.True(f.dialogs.failed.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // The refill button is found in the world by name; within 0.5 s the click leads to exactly
        // one interstitial show.
        Scene.Click(Scene.Button("Button_refill", 20, 0));
        Engine.Run(0.5f);
        Assert.Single(Engine.Calls.FindAll(c => c.StartsWith("AdMob interstitial show")));
    }

    [Fact]
    public void FollowersChaseThePlayerAndGuardsArrestIt()
    {
        // Built after a reset without any level: only a player and two followers.
        Engine.Reset();
        GameObject player = Scene.Obj("Player", tag: "Player");
        player.AddComponent<BoxCollider>();
        player.AddComponent<LookAtTarget2>().enabled = false;
        var near = Scene.Obj("near", 0, 0, 2).AddComponent<followPlayer>();
        near.tag = 3;
        near.player = player;
        var far = Scene.Obj("far", 10).AddComponent<followPlayer1>();
        far.tag = 5;
        far.player = player;
        Engine.Step();
        // In one step, near moves 0.03 along z from 2 and far moves 0.05 along x from 10, each
        // toward the player.
        Assert.Equal(1.97f, near.transform.position.z, 3);
        Assert.Equal(9.95f, far.transform.position.x, 3);
        Engine.Run(0.4f);
        // After 0.4 s the player faces the nearer follower.
        Assert.Same(near.transform, player.GetComponent<LookAtTarget2>().target);
        Assert.True(player.GetComponent<LookAtTarget2>().enabled);

        GameObject[] guards = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Two guards stand 0.2 apart on x, each with an "eyes" child that carries
            // arrestPlayer.
            guards[i] = Scene.Obj("guard" + i, i * 0.2f, 0, -1.2f);
            guards[i].AddComponent<CharacterController>();
            guards[i].AddComponent<LookAtTarget>().enabled = false;
            guards[i].AddComponent<Animation>();
            Scene.Obj("eyes", i * 0.2f, 0, -1.2f, guards[i]).AddComponent<arrestPlayer>();
        }
        // The followers are removed before the guards get their two steps.
        Object.Destroy(near.gameObject);
        Object.Destroy(far.gameObject);
        Engine.Step();
        Engine.Step();
        // Only guard0 arrests: its controller stops, it faces its target and idles, while guard1
        // keeps its controller enabled and canPunch2 is set.
        Assert.False(guards[0].GetComponent<CharacterController>().enabled);
        Assert.True(guards[0].GetComponent<LookAtTarget>().enabled);
        Assert.Equal("idle", guards[0].GetComponent<Animation>().playing);
        Assert.True(guards[1].GetComponent<CharacterController>().enabled);
        Assert.True(enemyDetector.canPunch2);
    }

    /// <summary>
    /// Counts calls of a private hit method on the object holding GameDialogs; the test expects the
    /// catcher to cause exactly one such call.
    /// </summary>
    class HitReceiver : MonoBehaviour
    {
        public int hits;
        void hit() { hits++; }
    }

    [Fact]
    public void CaughtByAnEnemyFailsTheLevel()
    {
        GameDialogs d = LevelFlowTests.OpenLevel(3);
        var receiver = d.gameObject.AddComponent<HitReceiver>();
        // At z 10 the player is out of the catcher's reach; at z 5.9 it is caught within 1.01 s.
        GameObject player = Scene.Obj("Player", 0, 0, 10);
        var catcher = Scene.Obj("catcher").AddComponent<PlayerDetector3>();
        catcher.player = player;
        Engine.Run(1f);
        Assert.Equal(0, receiver.hits);
        player.transform.position = new Vector3(0, 0, 5.9f);
        Engine.Run(1.01f);
        Assert.Equal(1, receiver.hits);
        // The catch sends hit only once; the failure dialog follows between 10.91 and 11.01 s
        // after the move, and it stops time.
        Engine.Run(9.9f);
        Assert.Equal(1, receiver.hits);
        Assert.False(d.failed.activeSelf);
        Engine.Run(0.1f);
        Assert.True(d.failed.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    /// <summary>
    /// Builds the scene used by the SceneLoaded hook: three health icons and a hidden
    /// mission-failed dialog that holds the level, restart and main buttons.
    /// </summary>
    static PlayerHealthScript Soldiers()
    {
        GameDialogs d = LevelFlowTests.Level();
        var health = Scene.Obj("PlayerHealth");
        health.AddComponent<AudioSource>();
        var script = health.AddComponent<PlayerHealthScript>();
        script.Cam = d.Cam;
        script.playerhealth = new Transform[3];
        for (int i = 0; i < 3; i++) script.playerhealth[i] = Scene.Obj("health" + i).transform;
        script.dia_missionFailed = Scene.Hidden("dia_missionFailed");
        script.button_level = Scene.Button("button_level", 0, 0, script.dia_missionFailed);
        script.button_rest = Scene.Button("button_rest", 2, 0, script.dia_missionFailed);
        script.button_main = Scene.Button("button_main", 4, 0, script.dia_missionFailed);
        return script;
    }

    [Fact]
    public void SoldiersWalkUpAndShootThePlayerDown()
    {
        Engine.Reset();
        // Every load rebuilds the health scene, so the script has to be found again after each
        // load.
        Engine.SceneLoaded = i => Soldiers();
        Application.LoadLevel(3);
        Engine.Step();
        var health = (PlayerHealthScript)Object.FindObjectOfType(typeof(PlayerHealthScript));
        Scene.Obj("Player", 0, 0, 0, tag: "Player");
        GameObject ground = Scene.Obj("ground", 0, -1, 10, tag: "scene");
        ground.AddComponent<BoxCollider>().size = new Vector3(40, 1, 40);
        GameObject soldier = Scene.Obj("soldier", 0, 0, 10);
        soldier.AddComponent<Animation>();
        soldier.AddComponent<AudioSource>();
        var still = soldier.AddComponent<StillEnemy>();
        still.Myself = soldier.transform;
        // farDist 5 decides between walking and firing: with the player at the origin, the soldier
        // walks at z 10 and fires at z 4.
        still.farDist = 5;
        still.animationPlay = "walk";
        still.enemyshootingSound = new AudioClip();
        still.fireSpark = Scene.Obj("spark", 0, 0, 10, soldier).transform;
        Engine.Run(1f);
        // In 1 s the soldier walks from z 10 to 9.1 and settles at y -0.5, the top face of the
        // ground box, which is 1 high and centred at y -1.
        Assert.Equal(9.1f, soldier.transform.position.z, 2);
        Assert.Equal(-0.5f, soldier.transform.position.y, 2);
        Assert.Equal("walk", soldier.GetComponent<Animation>().playing);
        Assert.False(still.fireSpark.gameObject.activeSelf || soldier.GetComponent<AudioSource>().isPlaying);

        soldier.transform.position = new Vector3(0, 0, 4);
        Engine.Step();
        Assert.Equal("Fire_standing", soldier.GetComponent<Animation>().playing);
        Assert.True(soldier.GetComponent<AudioSource>().isPlaying && still.fireSpark.gameObject.activeSelf);
        Assert.Same(still.enemyshootingSound, soldier.GetComponent<AudioSource>().clip);
        // Icon 0 goes out between 2.9 and 3.1 s of firing, and icons 1 and 2 follow within 6 s
        // more; after that the failure dialog shows and isGameOver is set.
        Engine.Run(2.9f);
        Assert.True(health.playerhealth[0].gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.False(health.playerhealth[0].gameObject.activeSelf);
        Assert.True(health.playerhealth[1].gameObject.activeSelf);
        Engine.Run(6f);
        Assert.False(health.playerhealth[2].gameObject.activeSelf);
        Assert.True(health.dia_missionFailed.activeSelf && PlayerHealthScript.isGameOver);

        // timeScale is forced to 0 so the click on the restart button can be seen putting it back
        // to 1.
        Time.timeScale = 0;
        Scene.Click(health.button_rest);
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
        foreach (var button in new[] { ("button_level", 2), ("button_main", 0) })
        {
            health = (PlayerHealthScript)Object.FindObjectOfType(typeof(PlayerHealthScript));
            Engine.Step();
            // Three health losses bring the failure dialog up again, since GameObject.Find only
            // finds active objects and the buttons sit inside that dialog.
            for (int i = 0; i < 3; i++) health.HealthReduce();
            Scene.Click(GameObject.Find(button.Item1));
            Assert.Equal(button.Item2, Application.loadedLevel);
        }
    }
}

/*
 * Exercises the enemy and vehicle behaviours through the engine's stepped clock: patrols that walk
 * a path of child points and stop at tagged or named markers, distance meters writing static
 * slots, gun effects spawning chunk clones, a health bar that drains while a chunk exists,
 * playerControll switching enemies between patrol and attack, scripted kill sequences, and
 * grenades. Path, Box and Chunk build the scene pieces. Add attaches a component by its type name,
 * for the numbered classes. Enemy and Player rebuild a level's ten-enemy setup. Count measures
 * spawned chunks by the name of the clone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Each point becomes a child of the returned object in argument order, and that order is the
    /// order the patrols follow.
    /// </summary>
    static GameObject Path(params Vector3[] points)
    {
        GameObject path = Scene.Obj("path");
        foreach (Vector3 p in points) Scene.Obj("point", p.x, p.y, p.z, path);
        return path;
    }

    static GameObject Box(string name, float x, float y, float z, string tag = null)
    {
        GameObject go = Scene.Obj(name, x, y, z, tag: tag);
        go.AddComponent<BoxCollider>();
        return go;
    }

    /// <summary>
    /// The type name is resolved in the assembly that holds charterstop; a name that is not found
    /// there gives a null Type, and MakeGenericMethod then throws.
    /// </summary>
    static Component Add(GameObject go, string type)
    {
        var method = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(typeof(charterstop).Assembly.GetType(type));
        return (Component)method.Invoke(go, null);
    }

    [Fact]
    public void WalkerGoesToTheLastPointAndBackAgain()
    {
        Engine.Reset();
        GameObject walker = Scene.Obj("walker");
        var patrol = walker.AddComponent<charterscript2>();
        patrol.speed = 5;
        patrol.pathsGiven = Path(new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 0, 1));
        var parked = Scene.Obj("hummer", 50).AddComponent<charterhummerstop>();
        parked.speed = 5;
        parked.pathsGiven = Path(new Vector3(50, 0, 1));
        var seen = new List<Vector3>();
        for (int i = 0; i < 70; i++)
        {
            Engine.Step();
            seen.Add(walker.transform.position);
            // By the third step the walker faces +x, toward the second point.
            if (i == 2) Assert.Equal(1f, (walker.transform.rotation * Vector3.forward).x, 3);
        }
        // By the third step the walker has covered 0.2 of the 1 unit to (1,0,0).
        Assert.Equal(0.2f, seen[2].x, 3);
        // last is the first frame near the end point (1,0,1), and back is the first frame after it
        // within 0.11 of the start, so the walker must make a full out-and-back trip within 70
        // steps.
        int last = seen.FindIndex(p => p.z > 0.89f);
        int back = seen.FindIndex(last, p => Vector3.Distance(p, Vector3.zero) < 0.11f);
        Assert.True(last > 0 && back > last);
        // Three frames after returning to the start, x grows again, so the walk repeats instead of
        // ending.
        Assert.True(seen[back + 3].x > 0);
        Assert.True(seen[last + 3].z < 1f);
        // The hummer with a one-point path finishes at that point, (50,0,1), and stays there.
        Assert.Equal(new Vector3(50, 0, 1), parked.transform.position);
    }

    [Fact]
    public void PatrolsStopAheadOfTheirMarkers()
    {
        Engine.Reset();
        GameObject bike = Scene.Obj("bike");
        var stopBike = bike.AddComponent<charterstopbike>();
        stopBike.speed = 5;
        stopBike.pathsGiven = Path(new Vector3(0, 0, 10), new Vector3(0, 0, 20));
        // The bike's marker is found by its enemystop tag, while the hummer's is found by the name
        // housestop with no tag.
        Box("barrier", 0, 0, 5, "enemystop");

        GameObject hummer = Scene.Obj("hummer", 20);
        var stopHummer = hummer.AddComponent<charterhummerstop>();
        stopHummer.speed = 5;
        stopHummer.pathsGiven = Path(new Vector3(20, 0, 10), new Vector3(20, 0, 20));
        Box("housestop", 20, 0, 5);
        var tyres = new GameObject[4];
        for (int i = 0; i < 4; i++) tyres[i] = Scene.Obj("tyre" + i, 20, 0, 0, hummer);
        stopHummer.tyre1 = tyres[0]; stopHummer.tyre2 = tyres[1]; stopHummer.tyre3 = tyres[2]; stopHummer.tyre4 = tyres[3];
        foreach (GameObject t in tyres) t.AddComponent<tyrerotate>();
        var riders = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            riders[i] = Scene.Hidden("rider" + i);
            riders[i].transform.position = new Vector3(30 + i * 5, 0, 0);
            // Each hidden rider gets a two-point path of its own, and its attack mover uses that
            // same path object, so switching movers keeps the route.
            riders[i].AddComponent<charterscript2>().pathsGiven = Path(new Vector3(30 + i * 5, 0, 0), new Vector3(30 + i * 5, 0, 1));
            var attack = riders[i].AddComponent<charterstop>();
            attack.pathsGiven = riders[i].GetComponent<charterscript2>().pathsGiven;
            attack.enabled = false;
            riders[i].AddComponent<Animation>();
        }
        stopHummer.enemy22 = riders[0]; stopHummer.enemy33 = riders[1]; stopHummer.enemy44 = riders[2];

        GameObject police = Scene.Obj("traffic", 40);
        var trafficPatrol = police.AddComponent<charterscript2>();
        trafficPatrol.speed = 5;
        trafficPatrol.pathsGiven = Path(new Vector3(40, 0, 20), new Vector3(40, 0, 30));
        Scene.Obj("detector", 40, 0, 0, police).AddComponent<policeCarDetector>();
        // The police car at z=12 lies in the traffic patrol's way toward z=20 and is seen through
        // the detector child.
        Box("policeCar", 40, 0, 12, "police");

        Engine.Run(1.5f);
        Assert.False(stopBike.enabled);
        // All three vehicles end at z of about 1.5 after 1.5 s with their movers disabled, well
        // short of the markers at z=5 and z=12.
        Assert.Equal(1.5f, bike.transform.position.z, 1);
        Assert.False(stopHummer.enabled);
        Assert.Equal(1.5f, hummer.transform.position.z, 1);
        // Stopping the hummer also disables all four tyre rotators.
        Assert.True(Array.TrueForAll(tyres, t => !t.GetComponent<tyrerotate>().enabled));
        foreach (GameObject rider in riders)
        {
            Assert.True(rider.activeSelf && rider.GetComponent<charterstop>().enabled);
            Assert.False(rider.GetComponent<charterscript2>().enabled);
            // The stop shows each rider, hands it from patrol to attack mover and plays run.
            Assert.Equal("run", rider.GetComponent<Animation>().playing);
        }
        Assert.False(trafficPatrol.enabled);
        Assert.Equal(1.5f, police.transform.position.z, 1);
    }

    [Fact]
    public void DistanceMetersWriteTheirSlots()
    {
        Engine.Reset();
        GameObject player = Scene.Obj("Player", 0, 0, 0);
        GameObject enemy = Scene.Obj("enemy", 3, 4, 0);
        // tag here is charterscript2's own numeric field, not the GameObject tag, and it picks
        // which static distance slot the meter writes.
        enemy.AddComponent<charterscript2>().tag = 7;
        enemy.GetComponent<charterscript2>().pathsGiven = Path(new Vector3(3, 4, 0), new Vector3(3, 4, 0));
        enemy.AddComponent<distanceMeter>().player = player;
        var meters = new List<Type>();
        for (int i = 1; i <= 8; i++)
        {
            GameObject go = Scene.Obj("meter" + i, 0, i, 0);
            Component meter = Add(go, "distanceMeter" + i);
            meter.GetType().GetField("player").SetValue(meter, player);
            meters.Add(meter.GetType());
        }
        Engine.Step();
        // The player at the origin and the enemy at (3,4,0) are 5 apart, a 3-4-5 triangle, and tag
        // 7 sends that to distanceMeter.distance7.
        Assert.Equal(5f, distanceMeter.distance7, 3);
        for (int i = 1; i <= 8; i++)
            Assert.Equal((float)i, (float)meters[i - 1].GetField("distance1").GetValue(null), 3);
    }

    /// <summary>
    /// Prefabs sit at x=1000 tagged chunks; their clones share the tag, and Count picks them out by
    /// name.
    /// </summary>
    static GameObject Chunk() { return Scene.Obj("chunk", 1000, tag: "chunks"); }

    static int Count(string name) { return Array.FindAll(GameObject.FindGameObjectsWithTag("chunks"), g => g.name == name).Length; }

    [Fact]
    public void EnemyStopsAtItsMarkerAndOpensFire()
    {
        Engine.Reset();
        GameObject player = Scene.Obj("Player", 0, 0, -5);
        GameObject enemy = Scene.Obj("enemy");
        var walker = enemy.AddComponent<charterstop>();
        walker.speed = 5;
        // With tag 2 the stop wakes gunparticles1 and leaves plain gunparticles off, the same
        // numbering Enemy uses, where enemy n gets gunparticles(n-1) and enemy 1 the plain class.
        walker.tag = 2;
        walker.pathsGiven = Path(new Vector3(0, 0, 10), new Vector3(0, 0, 20));
        enemy.AddComponent<Animation>();
        enemy.AddComponent<AudioSource>().enabled = false;
        var look = enemy.AddComponent<LookAtTarget>();
        look.target = player.transform;
        look.enabled = false;
        var gun = enemy.AddComponent<gunparticles1>();
        gun.chunks = Chunk();
        gun.position = enemy;
        gun.enabled = false;
        enemy.AddComponent<gunparticles>().enabled = false;
        Box("stop", 0, 0, 5, "enemystop");
        Engine.Run(1f);
        Assert.False(walker.enabled);
        // Reaching the marker disables the walker and wakes the look-at, the gun, the audio and
        // the static lifeBarChecker together.
        Assert.True(look.enabled && gun.enabled && enemy.GetComponent<AudioSource>().enabled && charterstop.lifeBarChecker);
        Assert.False(enemy.GetComponent<gunparticles>().enabled);
        Assert.Equal("attack", enemy.GetComponent<Animation>().playing);
        Assert.True(Count("chunk(Clone)") > 0);
    }

    [Fact]
    public void EveryGunEffectFiresOnceASecond()
    {
        Engine.Reset();
        var names = new List<string> { "gunparticles" };
        for (int i = 1; i <= 14; i++) names.Add("gunparticles" + i);
        foreach (string name in names)
        {
            GameObject shooter = Scene.Obj(name + "Shooter");
            Component gun = Add(shooter, name);
            GameObject chunk = Chunk();
            chunk.name = name + "Chunk";
            gun.GetType().GetField("chunks").SetValue(gun, chunk);
            gun.GetType().GetField("position").SetValue(gun, shooter);
        }
        Engine.Run(2.1f);
        // Over 2.1 s each of the 15 effects fires three times, at the start and then about once a
        // second.
        foreach (string name in names) Assert.Equal(3, Count(name + "Chunk(Clone)"));
        GameObject[] shooters = Array.ConvertAll(names.ToArray(), name => GameObject.Find(name + "Shooter"));
        foreach (GameObject shooter in shooters) shooter.SetActive(false);
        foreach (GameObject shooter in shooters) shooter.SetActive(true);
        Engine.Step();
        // Deactivating and reactivating a shooter makes it fire again on the next step instead of
        // waiting out the second.
        foreach (string name in names) Assert.Equal(4, Count(name + "Chunk(Clone)"));
    }

    [Fact]
    public void HealthBarDrainsWhileChunksFly()
    {
        Engine.Reset();
        Engine.SceneLoaded = i => { };
        Application.LoadLevel(4);
        Engine.Step();
        GameObject healthBar = Scene.Obj("bar");
        var b = healthBar.AddComponent<bar>();
        b.bloodscreen = Scene.Hidden("bloodscreen");
        b.btnhealth = Scene.Obj("btnhealth");
        Engine.Step();
        // After level 4 loads, the bar starts at width 0.73191.
        Assert.Equal(0.73191f, healthBar.transform.localScale.x, 5);
        healthBar.SendMessage("healthbtn");
        Assert.True(b.btnhealth.activeSelf);
        GameObject chunk = Chunk();
        Engine.Run(0.1f);
        // While a chunk exists the width falls by 0.015 every 0.1 s, that is 0.15 per second, and
        // the blood screen shows.
        Assert.Equal(0.73191f - 0.015f, healthBar.transform.localScale.x, 4);
        Assert.True(b.bloodscreen.activeSelf);
        UnityEngine.Object.Destroy(chunk);
        Engine.Step();
        Engine.Step();
        // Two steps after the chunk is destroyed the blood screen hides, and the width then holds
        // steady.
        Assert.False(b.bloodscreen.activeSelf);
        float width = healthBar.transform.localScale.x;
        Engine.Run(1f);
        Assert.Equal(width, healthBar.transform.localScale.x);
        healthBar.SendMessage("healthbtn");
        // A second healthbtn, sent after damage, refills the bar to 0.73191 and hides the button.
        Assert.Equal(0.73191f, healthBar.transform.localScale.x, 5);
        Assert.False(b.btnhealth.activeSelf);

        Chunk();
        Engine.Run(5f);
        Assert.False(healthBar.activeSelf);
        Assert.True(bar.barstop);
        // At 0.15 per second the full 0.73191 runs out in about 4.9 s, so within 5 s the bar
        // passes zero, deactivates and sets the static barstop.
        Assert.True(healthBar.transform.localScale.x < 0);
    }

    /// <summary>Enemy N as scenes 5, 8 and 9 hold it: a patrol that playerControll can turn into an attacker.</summary>
    static GameObject Enemy(int n, float x)
    {
        GameObject enemy = Scene.Obj("ene" + n, x, 0, 0);
        var patrol = enemy.AddComponent<charterscript2>();
        patrol.tag = n;
        // Both path points are the enemy's own spawn position, and charterstop shares this path.
        patrol.pathsGiven = Path(new Vector3(x, 0, 0), new Vector3(x, 0, 0));
        enemy.AddComponent<distanceMeter>();
        var attack = enemy.AddComponent<charterstop>();
        attack.pathsGiven = patrol.pathsGiven;
        attack.enabled = false;
        enemy.AddComponent<Animation>();
        enemy.AddComponent<AudioSource>();
        // Enemy 1 gets gunparticles and enemy n gets gunparticles(n-1), so enemy 3 carries
        // gunparticles2 and enemy 10 carries gunparticles9.
        Add(enemy, n == 1 ? "gunparticles" : "gunparticles" + (n - 1));
        foreach (MonoBehaviour gun in enemy.GetComponents<MonoBehaviour>())
            if (gun.GetType().Name.StartsWith("gunparticles"))
            {
                gun.GetType().GetField("chunks").SetValue(gun, Chunk());
                gun.GetType().GetField("position").SetValue(gun, enemy);
                gun.enabled = false;
            }
        enemy.AddComponent<followPlayer>().enabled = false;
        var look = enemy.AddComponent<LookAtTarget>();
        look.enabled = false;
        return enemy;
    }

    static playerControll Player(int level, out GameObject[] enemies)
    {
        Engine.Reset();
        Engine.SceneLoaded = i => { };
        Application.LoadLevel(level);
        Engine.Step();
        enemies = new GameObject[10];
        // Enemies stand at x=100 to 280, 20 apart, so a player 4.5 from one of them is more than
        // 15 from its neighbours.
        for (int i = 0; i < 10; i++) enemies[i] = Enemy(i + 1, 100 + i * 20);
        GameObject player = Scene.Obj("Player", 0, 0, 0, tag: "Player");
        player.AddComponent<LookAtTarget2>();
        foreach (GameObject e in enemies) e.GetComponent<distanceMeter>().player = e.GetComponent<followPlayer>().player = player;
        player.AddComponent<CharacterController>();
        var control = player.AddComponent<playerControll>();
        var fields = typeof(playerControll);
        // playerControll's ene1 to ene10 fields are filled by name, in the same order as the
        // array.
        for (int i = 0; i < 10; i++) fields.GetField("ene" + (i + 1)).SetValue(control, enemies[i]);
        Engine.Step();
        return control;
    }

    /// <summary>
    /// Running means attacking: the charterstop mover is on and the patrol mover is off.
    /// </summary>
    static bool Running(GameObject e) { return e.GetComponent<charterstop>().enabled && !e.GetComponent<charterscript2>().enabled; }

    [Fact]
    public void EnemiesNearThePlayerAttackAndGoBackToPatrolFarAway()
    {
        playerControll control = Player(5, out GameObject[] enemies);
        GameObject ene3 = enemies[2];
        Assert.False(Running(ene3));
        control.transform.position = ene3.transform.position + new Vector3(0, 0, 4.5f);
        Engine.Step();
        Assert.True(Running(ene3));
        // Within 4.5 only enemy 3 switches to attack and plays run; its neighbours keep
        // patrolling.
        Assert.Equal("run", ene3.GetComponent<Animation>().playing);
        Assert.False(Running(enemies[1]) || Running(enemies[3]));
        ene3.GetComponent<Animation>().CrossFade("attack");
        ene3.GetComponent<gunparticles2>().enabled = true;
        Engine.Step();
        // An attack animation and gun switched on by hand survive the next step while the player
        // stays close.
        Assert.Equal("attack", ene3.GetComponent<Animation>().playing);

        control.transform.position = ene3.transform.position + new Vector3(0, 0, 10f);
        Engine.Step();
        Assert.False(Running(ene3));
        Assert.True(ene3.GetComponent<charterscript2>().enabled);
        Assert.False(ene3.GetComponent<gunparticles2>().enabled || ene3.GetComponent<AudioSource>().enabled);
        // At 10 away the enemy returns to patrol, its gun and audio go off, and it plays walk.
        Assert.Equal("walk", ene3.GetComponent<Animation>().playing);

        GameObject ene9 = enemies[8];
        control.transform.position = ene9.transform.position + new Vector3(0, 0, 4.5f);
        Engine.Step();
        ene9.GetComponent<gunparticles8>().enabled = true;
        control.transform.position = ene9.transform.position + new Vector3(0, 0, 10f);
        Engine.Step();
        // Enemy 9 goes through the same switch back and turns off its own gun class,
        // gunparticles8.
        Assert.False(Running(ene9) || ene9.GetComponent<gunparticles8>().enabled);
    }

    [Fact]
    public void ActivatorZonesWakeTheirEnemies()
    {
        playerControll control = Player(3, out GameObject[] enemies);
        var zones = new Dictionary<string, int[]> {
            { "enemyActivator", new[] { 1, 5 } }, { "enemyActivator1", new[] { 3, 4, 6 } }, { "enemyActivator2", new[] { 5, 6 } },
            { "enemyActivator3", new[] { 7 } }, { "enemyActivator4", new[] { 8 } }, { "enemyActivator5", new[] { 9 } } };
        float z = 0;
        foreach (var zone in zones)
        {
            // Zones are laid out 20 apart along z in enumeration order, each one placed as the
            // player arrives, and the player steps into it.
            z += 20;
            GameObject area = Box(zone.Key, 0, 0, z, zone.Key);
            area.GetComponent<BoxCollider>().isTrigger = true;
            control.transform.position = new Vector3(0, 0, z);
            Engine.Step();
            for (int n = 1; n <= 10; n++) Assert.Equal(Array.IndexOf(zone.Value, n) >= 0, Running(enemies[n - 1]));
            control.transform.position = new Vector3(0, 0, -50);
            Engine.Step();
            // Between zones every enemy is put back on patrol by hand, so one zone's result cannot
            // carry into the next.
            foreach (GameObject e in enemies)
            {
                e.GetComponent<charterstop>().enabled = false;
                e.GetComponent<charterscript2>().enabled = true;
            }
        }

        // z=60 is the third zone's box, which is still in place; after that step enemy 10's gun is
        // switched on by hand, and leaving the zones turns it off and sets enemy 10 walking.
        control.transform.position = new Vector3(0, 0, 60);
        Engine.Step();
        enemies[9].GetComponent<gunparticles9>().enabled = true;
        control.transform.position = new Vector3(0, 0, -50);
        Engine.Step();
        Assert.False(enemies[9].GetComponent<gunparticles9>().enabled);
        Assert.Equal("walk", enemies[9].GetComponent<Animation>().playing);

        DetectEnemyNum.enemyTag = 3;
        Box("activeEne", 0, 0, -100, "activeEne").GetComponent<BoxCollider>().isTrigger = true;
        control.transform.position = new Vector3(0, 0, -100);
        Engine.Step();
        // Entering the activeEne trigger sets the static enemyTag from 3 to 1.
        Assert.Equal(1, DetectEnemyNum.enemyTag);
        for (int n = 1; n <= 10; n++)
        {
            GameObject e = enemies[n - 1];
            // Only enemies 1 to 5 get both followPlayer and LookAtTarget enabled.
            Assert.Equal(n <= 5, e.GetComponent<followPlayer>().enabled && e.GetComponent<LookAtTarget>().enabled);
        }
        Assert.Equal("walk", enemies[4].GetComponent<Animation>().playing);

        Scene.Obj("PlayerIndicater");
        Box("indicator", 0, 0, -110, "indi");
        control.GetComponent<CharacterController>().Move(new Vector3(0, 0, -10));
        // The check comes straight after Move with no engine step, so the indi contact must be
        // handled inside the Move call and remove PlayerIndicater there.
        Assert.Null(GameObject.Find("PlayerIndicater"));
    }

    [Fact]
    public void ScriptedKillsPlayTheirSequences()
    {
        Engine.Reset();
        GameObject soldier = Scene.Obj("soldier");
        var killer = soldier.AddComponent<charterscript3>();
        killer.speed = 5;
        killer.pathsGiven = Path(new Vector3(0, 0, 10), new Vector3(0, 0, 20));
        soldier.AddComponent<Animation>();
        soldier.AddComponent<AudioSource>();
        // WireAll fills charterscript3's object fields; the chunks fields are then hidden and
        // collected so their reveal can be timed.
        Scene.WireAll(killer);
        var chunks = new List<GameObject>();
        foreach (var f in typeof(charterscript3).GetFields())
            if (f.Name.StartsWith("chunks")) { ((GameObject)f.GetValue(killer)).SetActive(false); chunks.Add((GameObject)f.GetValue(killer)); }
        killer.gunsound.SetActive(false);
        killer.zombieblood.SetActive(false);
        killer.bgbuttons.SetActive(false);
        killer.zoombieMota.AddComponent<Animation>();
        Box("stopGirl", 0, 0, 5);

        GameObject zombie = Scene.Obj("zombie", 20);
        var girlKiller = zombie.AddComponent<charterscript4>();
        girlKiller.speed = 5;
        girlKiller.pathsGiven = Path(new Vector3(20, 0, 10), new Vector3(20, 0, 20));
        zombie.AddComponent<Animation>();
        girlKiller.comondogirl = Box("stopGirl", 20, 0, 5);
        girlKiller.comondogirl.AddComponent<Animation>();
        girlKiller.btns = Scene.Hidden("btns");

        Engine.Run(0.8f);
        // Times below are cumulative. At 0.8 s the soldier has stopped at z=1.5, 3.5 short of its
        // stopGirl box at z=5, and the zombie has stopped between 3.4 and 3.61; both play attack.
        Assert.Equal(1.5f, soldier.transform.position.z, 1);
        Assert.Equal("attack", soldier.GetComponent<Animation>().playing);
        Assert.InRange(zombie.transform.position.z, 3.4f, 3.61f);
        Assert.Equal("attack", zombie.GetComponent<Animation>().playing);
        Assert.True(charterscript3.checker && charterscript4.checker);
        Assert.False(chunks[0].activeSelf);

        Engine.Run(0.6f);
        // By 1.4 s the gun sound and the first chunk appear.
        Assert.True(killer.gunsound.activeSelf && chunks[0].activeSelf);
        Assert.Equal("attack", zombie.GetComponent<Animation>().playing);
        Engine.Run(0.4f);
        Assert.Equal("idle", zombie.GetComponent<Animation>().playing);
        // By 1.8 s the zombie idles while the girl plays death.
        Assert.Equal("death", girlKiller.comondogirl.GetComponent<Animation>().playing);
        Engine.Run(0.4f);
        // By 2.2 s the fifth chunk and the blood have appeared, but not the sixth chunk; the
        // zombie dies, and only one sound has played.
        Assert.True(chunks[4].activeSelf && killer.zombieblood.activeSelf);
        Assert.False(chunks[5].activeSelf);
        Assert.Equal("death", killer.zoombieMota.GetComponent<Animation>().playing);
        Assert.Single(soldier.GetComponent<AudioSource>().played);
        Engine.Run(1f);
        Assert.True(chunks.TrueForAll(c => c.activeSelf));
        // By 3.2 s every chunk is shown and the gun sound is off; the girl killer's buttons appear
        // only by 3.8 s.
        Assert.False(killer.gunsound.activeSelf || girlKiller.btns.activeSelf);
        Engine.Run(0.6f);
        Assert.True(girlKiller.btns.activeSelf);
        Assert.False(killer.bgbuttons.activeSelf);
        Engine.Run(0.9f);
        // The background buttons stay hidden at 3.8 s and appear by 4.7 s.
        Assert.True(killer.bgbuttons.activeSelf);
    }

    [Fact]
    public void GrenadesDropByVehicleAndRunOut()
    {
        Engine.Reset();
        var thrower = Scene.Obj("thrower").AddComponent<cuberorate>();
        Scene.WireAll(thrower);
        thrower.gernad.transform.position = new Vector3(1000, 0, 0);
        thrower.gernadepos3.transform.position = new Vector3(3, 2, 1);
        thrower.countgernade = Scene.Obj("count").AddComponent<TextMesh>();
        thrower.gernade_Total_value = 2;
        thrower.transform.rotation = Quaternion.Euler(new Vector3(0, 30, 0));
        excavatorselectionscript.bus = 3;
        Engine.Step();
        Assert.Equal("2", thrower.countgernade.text);
        // The cube's y angle follows the thrower's 30-degree turn.
        Assert.Equal(30f, thrower.cube.transform.eulerAngles.y, 3);
        // Three requests against a stock of 2 give two clones, and the counter stops at 0.
        for (int i = 0; i < 3; i++) thrower.gameObject.SendMessage("gernade");
        Engine.Step();
        Assert.Equal("0", thrower.countgernade.text);
        Assert.Equal(2, Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "gernad(Clone)").Length);
        // The last clone stands at gernadepos3's (3,2,1) raised by 5 on y.
        Assert.Equal(new Vector3(3, 7, 1), thrower.clone.transform.position);
    }

    [Fact]
    public void GrenadeBlastCountsTheZombieAtItsStop()
    {
        Engine.Reset();
        GameObject zombie = Scene.Obj("zombie");
        var walker = zombie.AddComponent<charterscript5>();
        walker.pathsGiven = Path(new Vector3(0, 0, 10), new Vector3(0, 0, 20));
        zombie.AddComponent<Animation>();
        Box("ZoombieStop", 0, 0, 3);
        Engine.Step();
        Assert.Equal("attack", zombie.GetComponent<Animation>().playing);
        // The zombie starts 3 from its stop box, and after a single step it is already attacking
        // with lifeBarChecker set.
        Assert.True(charterscript5.lifeBarChecker);

        GameObject grenade = Scene.Obj("grenade", 0, 0, 2);
        grenade.AddComponent<AudioSource>();
        var fuse = grenade.AddComponent<gernatee>();
        fuse.chunks = Chunk();
        Engine.Step();
        Assert.True(gernatee.geernadestart);
        Engine.Run(1.5f);
        Assert.False(gernatee.geernadestart);
        // The fuse ends between 1 and 1.5 s, spawning one chunk clone and playing its sound once.
        Assert.Equal(1, Count("chunk(Clone)"));
        Assert.Single(grenade.GetComponent<AudioSource>().played);
        Assert.True(zombie.activeSelf);
        Engine.Run(0.6f);
        Assert.False(zombie.activeSelf);
        // Between 1.5 and 2.1 s the zombie is deactivated and counted once.
        Assert.Equal(1, charterscript5.gernatecount);
        Assert.True(grenade.activeSelf);
        Engine.Run(0.9f);
        Assert.False(grenade.activeSelf);
        // The grenade deactivates by 3 s, and the count stays at 1.
        Assert.Equal(1, charterscript5.gernatecount);

        GameObject older = Scene.Obj("older", 0, 0, 2);
        older.AddComponent<AudioSource>();
        older.AddComponent<gernatee>().chunks = fuse.chunks;
        Engine.Step();
        // The copy is made one step after the original starts, and each copy still plays its own
        // sound exactly once.
        GameObject newer = (GameObject)UnityEngine.Object.Instantiate(older);
        Engine.Run(3f);
        Assert.Single(older.GetComponent<AudioSource>().played);
        Assert.Single(newer.GetComponent<AudioSource>().played);
    }
}

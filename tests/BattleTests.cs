/*
 * Drives the battle components through the engine's stepped clock and checks what they leave
 * behind. Unit builds an army unit and Archer arms it. The tests cover a kill credited to the
 * winning team, a castle losing life to its attacker, a tank holding fire while a gun shop stands
 * in its line, player bullets hitting units, camera shake, the results screen ranking teams by
 * kills, and the headshot popup. Each test builds objects with Scene.Obj, advances time with
 * Engine.Step or Engine.Run, and then reads positions, flags and static counters such as
 * ScoreMeter. Results fills a ScoreScreen's per-team fields by reflection, so its strings must
 * match those field names exactly.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    /// <summary>A unit as the battle scene holds it: an agent, an animator and a "Health"/"Healthbar" slider.</summary>
    static Shooter Unit(string name, string tag, string attackTag, float z, float lives)
    {
        GameObject unit = Scene.Obj(name, 0, 0, z, tag: tag);
        var agent = unit.AddComponent<NavMeshAgent>();
        agent.stoppingDistance = 2;
        agent.speed = 5;
        unit.AddComponent<Animator>();
        // The slider sits on Healthbar under a Health child, the path the kill test reads with
        // transform.Find, so both names must stay as they are.
        Scene.Obj("Healthbar", 0, 0, z, Scene.Obj("Health", 0, 0, z, unit)).AddComponent<Slider>();
        var shooter = unit.AddComponent<Shooter>();
        shooter.attackTag = attackTag;
        // A unit tagged Enemy gets EnemyCastle here, the tag the castle in
        // CastleFallsToItsAttackersOnce carries for its Enemy-tagged attacker.
        shooter.attackCastleTag = tag + "Castle";
        shooter.minAttackDistance = 50;
        shooter.castleStoppingDistance = 10;
        shooter.damage = 10;
        shooter.lives = lives;
        // The die effect's clone is what the kill test later finds as PakistanDie(Clone) under the
        // game manager.
        shooter.dieEffect = Scene.Obj(name + "Die", 1000);
        return shooter;
    }

    /// <summary>Gives a unit its FireController, with the arrow prefabs far away.</summary>
    static FireController Archer(Shooter unit)
    {
        var fire = unit.gameObject.AddComponent<FireController>();
        // The spawner is a child of the unit one unit above its feet, so arrows leave from that
        // height.
        fire.arrowSpawner = Scene.Obj("spawner", 0, 1, unit.transform.position.z, unit.gameObject).transform;
        fire.fireRate = 0.5f;
        fire.animationArrow = Scene.Obj("visibleArrow", 1000, 1000);
        fire.animationArrow.AddComponent<bulletCollision>();
        fire.arrow = Scene.Obj("arrow", -1000, 1000);
        // Clones of this prefab are what the tests look up as arrow(Clone); the trigger collider
        // is what lets a clone react to the rock placed on it later.
        fire.arrow.AddComponent<Rigidbody>().isKinematic = true;
        fire.arrow.AddComponent<BoxCollider>().isTrigger = true;
        fire.arrow.AddComponent<Arrow>();
        return fire;
    }

    static GameObject Find(string name) { return GameObject.Find(name); }

    [Fact]
    public void ArmyBattleCreditsTheKillToTheWinningTeam()
    {
        GameDialogs d = LevelFlowTests.OpenLevel(8);
        Shooter india = Unit("India", "Enemy", "Player", 1000, 100);
        Archer(india);
        var spawner = d.gameManager.GetComponent<EnemySpawner>();
        // The spawner gets India as its only prefab and one spawn point at z=8, so the unit that
        // fights is the clone named India(Clone), not India itself.
        spawner.enemies = new[] { india.gameObject };
        spawner.spawnPoints = new[] { Scene.Obj("spawn", 0, 0, 8).transform };
        Shooter pakistan = Unit("Pakistan", "Player", "Enemy", 0, 15);
        pakistan.isMayPlayerisTank = true;
        Engine.Step();
        d.Play();
        Engine.Run(1f);
        Shooter clone = Find("India(Clone)").GetComponent<Shooter>();
        // The clone halts between 1.8 and 2 from Pakistan, which matches the agent
        // stoppingDistance of 2 that Unit sets.
        Assert.InRange(Vector3.Distance(clone.transform.position, pakistan.transform.position), 1.8f, 2f);
        Assert.True(clone.GetComponent<Animator>().GetBool("Attacking"));
        Assert.True(pakistan.lives < 15);
        Assert.True(Find("Health").activeSelf);
        // The clone's Healthbar slider shows the same number as its lives.
        Assert.Equal(clone.lives, clone.transform.Find("Health").Find("Healthbar").GetComponent<Slider>().value);

        // This waits up to 50 frames for the first arrow clone; !Find relies on Unity's
        // object-to-bool conversion, which also makes a destroyed object count as false in the
        // asserts below.
        for (int i = 0; i < 50 && !Find("arrow(Clone)"); i++) Engine.Step();
        Engine.Step();
        Assert.True(pakistan);
        GameObject arrow = Find("arrow(Clone)");
        Assert.Same(clone.gameObject, arrow.GetComponent<Arrow>().arrowOwner);
        Assert.Same(clone.gameObject, Find("visibleArrow(Clone)").GetComponent<bulletCollision>().arrowOwner);
        Vector3 push = arrow.GetComponent<Rigidbody>().velocity;
        // The clone approaches from z=8 toward Pakistan at z=0, so the shot is pushed along -z and
        // lifted upward.
        Assert.True(push.z < 0 && push.y > 0);
        clone.gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 4, 1);
        Engine.Step();
        Assert.True(arrow);
        Vector3 at = arrow.transform.position;
        // A plain collider placed at the arrow's position must destroy it within one step.
        Scene.Obj("rock", at.x, at.y, at.z).AddComponent<BoxCollider>();
        Engine.Step();
        Assert.False(arrow);

        Engine.Run(1f);
        Assert.False(pakistan);
        Assert.Equal(1, ScoreMeter.India);
        Assert.Equal(0, ScoreMeter.Pakistan);
        // One kill moves India's score, leaves Pakistan's at zero and raises
        // TimeController.enemyCounter to 1.
        Assert.Equal(1, TimeController.enemyCounter);
        Transform effect = d.gameManager.transform.Find("PakistanDie(Clone)");
        Assert.Equal(2f, effect.position.y, 3);
        // After the kill the clone must either have stopped its Attacking animation or have no
        // current target left.
        Assert.False(clone.GetComponent<Animator>().GetBool("Attacking") && clone.currentTarget);

        ScoreScreen results = Results();
        Engine.Run(1f);
        Assert.Equal("1", results.India.GetComponent<Text>().text);
        // India, as the only team with a kill, takes the top slot at y=15, the same height UK
        // reaches as leader in ResultsScreenRanksTheTeamsByKills.
        Assert.Equal(15f, results.IndiaSlide.transform.localPosition.y, 3);
    }

    [Fact]
    public void CastleFallsToItsAttackersOnce()
    {
        GameDialogs d = LevelFlowTests.OpenLevel(8);
        GameObject castle = Scene.Obj("castle", -7, 0, 13, tag: "EnemyCastle");
        var health = castle.AddComponent<PlayerHealthSystem>();
        health.Life = 0.1f;
        Shooter attacker = Unit("UK", "Enemy", "Player", 2, 10);
        // The attacker starts at (1,0,2), about 13.6 from the castle at (-7,0,13), which is
        // already inside its castleStoppingDistance of 20.
        attacker.transform.position = new Vector3(1, 0, 2);
        attacker.GetComponent<NavMeshAgent>().speed = 4;
        attacker.castleStoppingDistance = 20;
        Engine.Step();
        // While this static flag is set, three seconds of approach must leave the castle's life
        // untouched; the test then clears it itself to let damage through.
        FireController.behiendTheHouse = true;
        Engine.Run(3f);
        Assert.Equal(0.1f, health.Life);
        // The attacker still closes to within the agent's stopping distance of 2 rather than
        // halting at the castle distance of 20.
        Assert.InRange(Vector3.Distance(attacker.transform.position, castle.transform.position), 1.99f, 2f);
        FireController.behiendTheHouse = false;
        Engine.Run(1f);
        // Once the flag is cleared, one second of attack takes life from 0.1 to about 0.05.
        Assert.Equal(0.05f, health.Life, 2);
        Assert.False(d.gameover.activeSelf);
        Engine.Run(2f);
        Assert.True(d.gameover.activeSelf);
        // However long the fallen castle stays down, the interstitial must have been logged
        // exactly once.
        Assert.Single(Engine.Calls.FindAll(c => c.StartsWith("AdMob interstitial show")));
    }

    [Fact]
    public void TankFiresOnlyWhenNoGunShopIsAhead()
    {
        LevelFlowTests.OpenLevel(8);
        Shooter tank = Unit("Tank", "Enemy", "Player", 0, 100);
        FireController fire = Archer(tank);
        fire.amITank = true;
        // Both Player units lie within minAttackDistance 50, at z=30 and z=4; the tank must choose
        // the nearer one.
        Unit("Far", "Player", "None", 30, 1000);
        Unit("Target", "Player", "None", 4, 1000);
        // The shop sits at z=6, just past the target at z=4 and at the spawner's height y=1, so it
        // stands in the line of fire.
        GameObject shop = Scene.Obj("shop", 0, 1, 6, tag: "gunShop");
        shop.AddComponent<BoxCollider>();
        Engine.Run(1.5f);
        Assert.Equal("Target", tank.currentTarget.name);
        Assert.True(tank.GetComponent<Animator>().GetBool("Attacking"));
        Assert.Null(Find("arrow(Clone)"));
        // Retagging the shop is the only change made, and within a second an arrow appears.
        shop.tag = "house";
        Engine.Run(1f);
        Assert.NotNull(Find("arrow(Clone)"));
    }

    [Fact]
    public void BulletsHitUnitsAndShakeTheCamera()
    {
        LevelFlowTests.OpenLevel(8);
        GameObject gun = Scene.Obj("gun");
        var fire = gun.AddComponent<PLayerFireController>();
        fire.bulletSpawner = Scene.Obj("muzzle", 0, 0, 0, gun).transform;
        fire.ignition = Scene.Obj("ignition", 1000);
        fire.bullet = Scene.Obj("bullet", -1000);
        fire.bullet.AddComponent<BoxCollider>().isTrigger = true;
        fire.bullet.AddComponent<PlayerFire>().damage = 30;
        Shooter enemy = Unit("Enemy", "Enemy", "None", 30, 100);
        enemy.gameObject.AddComponent<BoxCollider>();
        // Once hit, the enemy's target name is expected to become this castle's name.
        Scene.Obj("castle", 0, 0, 60, tag: "EnemyCastle");
        Shooter helper = Unit("Helper", "DummyPlayer", "None", 30, 100);
        helper.transform.position = new Vector3(5, 0, 30);
        helper.amIPlayerHelper = true;
        helper.gameObject.AddComponent<BoxCollider>();
        Engine.Step();
        gun.SendMessage("Shoot");
        Assert.Equal(Vector3.zero, fire.bulletClone.transform.position);
        Assert.NotNull(fire.ignitionClone);
        // A bullet from the origin must reach the enemy at z=30 within 0.1 s; 30 damage takes its
        // lives from 100 to 70, and the bullet is gone.
        Engine.Run(0.1f);
        Assert.Equal(70f, enemy.lives);
        Assert.Equal("castle", enemy.targetName);
        Assert.False(fire.bulletClone);

        // From x=5 the shot lines up with the helper at (5,0,30); the helper keeps all 100 lives,
        // yet the bullet is still removed.
        gun.transform.position = new Vector3(5, 0, 0);
        gun.SendMessage("Shoot");
        Engine.Run(0.1f);
        Assert.Equal(100f, helper.lives);
        Assert.False(fire.bulletClone);
        // From x=-5 the shot meets nothing, so it outlives 4.8 s and is gone by 5.0 s.
        gun.transform.position = new Vector3(-5, 0, 0);
        gun.SendMessage("Shoot");
        Engine.Run(4.8f);
        Assert.True(fire.bulletClone);
        Engine.Run(0.2f);
        Assert.False(fire.bulletClone);

        Camera.main.gameObject.AddComponent<CameraShake>();
        // The owner stands between the shot at the origin and the player at z=30, on the same x=20
        // line.
        GameObject owner = Scene.Obj("owner", 20, 0, 10, tag: "Knight");
        owner.AddComponent<BoxCollider>();
        Scene.Obj("player", 20, 0, 30, tag: "Player").AddComponent<BoxCollider>();
        GameObject shot = Scene.Obj("shot", 20);
        shot.AddComponent<BoxCollider>().isTrigger = true;
        shot.AddComponent<bulletCollision>().arrowOwner = owner;
        Engine.Step();
        // The shot survives the first step and disappears within two more, after which the shake
        // has been set to 0.1.
        Assert.True(shot);
        Engine.Step();
        Engine.Step();
        Assert.False(shot);
        Assert.Equal(0.1f, CameraShake.Shakeduration);
        Engine.Step();
        Assert.NotEqual(Vector3.zero, Camera.main.transform.position);
        Engine.Run(0.2f);
        // Within 0.2 s the shake ends and the camera is back at the origin.
        Assert.Equal(Vector3.zero, Camera.main.transform.position);

        GameObject smoke = Scene.Obj("smoke");
        smoke.AddComponent<destroy>();
        // The destroy component removes its object between 2.9 s and 3.1 s after the step that
        // starts it.
        Engine.Run(2.9f);
        Assert.True(smoke);
        Engine.Run(0.2f);
        Assert.False(smoke);
    }

    /// <summary>
    /// Pakistan's label field is named after the team, but its Slide and Slider fields start with
    /// Pak; the other teams use their full names for all three fields.
    /// </summary>
    static ScoreScreen Results()
    {
        var screen = Scene.Obj("Results").AddComponent<ScoreScreen>();
        foreach (string team in new[] { "Pakistan", "China", "Rusia", "UK", "Srilanka", "India" })
        {
            string slide = team == "Pakistan" ? "Pak" : team;
            var label = Scene.Obj(team + "Label").AddComponent<RectTransform>();
            label.gameObject.AddComponent<Text>();
            typeof(ScoreScreen).GetField(team).SetValue(screen, label);
            typeof(ScoreScreen).GetField(slide + "Slide").SetValue(screen, Scene.Obj(team + "Row"));
            var slider = Scene.Obj(team + "Slider").AddComponent<RectTransform>();
            // maxValue 10 caps the bars: UK's 12 kills show as 10 in the ranking test.
            slider.gameObject.AddComponent<Slider>().maxValue = 10;
            typeof(ScoreScreen).GetField(slide + "Slider").SetValue(screen, slider);
        }
        return screen;
    }

    [Fact]
    public void ResultsScreenRanksTheTeamsByKills()
    {
        Engine.Reset();
        // UK 12 leads, then Pakistan 4, Rusia 2 and India 1; China and Srilanka tie at 0.
        ScoreMeter.Pakistan = 4; ScoreMeter.China = 0; ScoreMeter.Rusia = 2;
        ScoreMeter.UK = 12; ScoreMeter.Srilanka = 0; ScoreMeter.India = 1;
        ScoreScreen s = Results();
        Engine.Step();
        Engine.Run(1f);
        Assert.Equal("4", s.Pakistan.GetComponent<Text>().text);
        Assert.Equal(10f, s.UKSlider.GetComponent<Slider>().value);
        // One second in, UK already sits at the top slot of 15 while the other rows are still
        // moving to their places.
        Assert.Equal(-35f, s.ChinaSlide.transform.localPosition.y, 2);
        Assert.Equal(15f, s.UKSlide.transform.localPosition.y, 2);
        Assert.Equal(-19f, s.PakSlide.transform.localPosition.y, 2);
        Engine.Run(4f);
        // After five seconds the screen has set Time.timeScale to 0.
        Assert.Equal(0f, Time.timeScale);
        // Final rows are roughly 33 to 34 apart: Rusia -52, India -86 and Srilanka -119, with
        // China below Srilanka at about -140 despite their tie.
        Assert.Equal(-140f, s.ChinaSlide.transform.localPosition.y, 1);
        Assert.Equal(-119f, s.SrilankaSlide.transform.localPosition.y, 2);
        Assert.Equal(-86f, s.IndiaSlide.transform.localPosition.y, 2);
        Assert.Equal(-52f, s.RusiaSlide.transform.localPosition.y, 2);
    }

    [Fact]
    public void HeadshotPopupRisesAndHides()
    {
        Engine.Reset();
        var score = Scene.Obj("Score").AddComponent<ScoreCalculator>();
        // The popup starts hidden under a canvas at y=100, and its local position is reset to zero
        // so the rise is measured from 0.
        score.HeadShotScore = Scene.Hidden("HeadShot", Scene.Obj("Canvas", 0, 100));
        score.HeadShotScore.transform.localPosition = Vector3.zero;
        Engine.Step();
        score.ScoreCalculateHeadShot();
        Assert.True(score.HeadShotScore.activeSelf);
        Engine.Run(1f);
        // Halfway through, the popup has risen about half of its full 15.25125.
        Assert.Equal(15.25125f / 2, score.HeadShotScore.transform.localPosition.y, 1);
        score.HeadShotScore.transform.localPosition = new Vector3(0, 40, 0);
        // A second headshot restarts the popup at y=0 even after it has been moved to 40.
        score.ScoreCalculateHeadShot();
        Assert.Equal(0f, score.HeadShotScore.transform.localPosition.y);
        Engine.Run(1.98f);
        Assert.True(score.HeadShotScore.activeSelf);
        // The popup hides between 1.98 s and 2.04 s after the restart, stopping at the full height
        // of 15.25125.
        Engine.Run(0.06f);
        Assert.False(score.HeadShotScore.activeSelf);
        Assert.Equal(15.25125f, score.HeadShotScore.transform.localPosition.y, 3);
    }
}

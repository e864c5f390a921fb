/*
 * Checks the car, crash, helicopter and pointer scripts by placing objects at chosen positions and
 * letting collisions and timers run. For car entry and exit, a CharacterController is moved onto
 * parked dummy cars, and carPicker and carLeaver share one set of UI objects. The crash tests use
 * Driving to put the player in car1, and Hit to touch the car for one frame. Results are read from
 * active flags, the static fields of TimeController and carPicker, positions, and how long a
 * dialogue takes to appear under Engine.Run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VehicleTests
{
    /// <summary>
    /// Controls start hidden with a disabled Image, so the tests can check that entering a car
    /// enables the Images.
    /// </summary>
    static GameObject Ui(string name)
    {
        GameObject go = Scene.Hidden(name);
        go.AddComponent<Image>().enabled = false;
        return go;
    }

    /// <summary>A parked car N: its patrol, the "car" collider at child 0, and four tyres.</summary>
    static GameObject DummyCar(int n, float x)
    {
        GameObject car = Scene.Obj("dummyCar" + n, x, 0, 0);
        var patrol = car.AddComponent<charterscript2>();
        patrol.tag = n;
        patrol.pathsGiven = Scene.Obj("path" + n);
        Scene.Obj("stand", x, 0, 0, patrol.pathsGiven);
        Scene.Obj("stand", x, 0, 0, patrol.pathsGiven);
        Scene.Obj("body", x, 0, 0, car, "car").AddComponent<BoxCollider>();
        for (int i = 1; i <= 4; i++) Scene.Obj("tyre" + i, x, 0, 0, car).AddComponent<tyrerotate>();
        return car;
    }

    [Fact]
    public void PlayerEntersAndLeavesTwoCars()
    {
        Engine.Reset();
        var player = Scene.Obj("Player", 0, 0, 0, tag: "Player");
        var controller = player.AddComponent<CharacterController>();
        var picker = player.AddComponent<carPicker>();
        var leaver = Scene.Obj("Controls").AddComponent<carLeaver>();
        Camera cam = Scene.MainCamera();
        // Both scripts are handed the same objects, so what carPicker turns on, carLeaver can turn
        // off.
        picker.mainCam = leaver.mainCam = cam.gameObject;
        picker.carCam = leaver.carCam = Scene.Hidden("carCam");
        picker.carControlls = leaver.carControlls = Scene.Hidden("carControlls");
        picker.gas = leaver.gas = Ui("gas");
        picker.back = leaver.back = Ui("back");
        picker.left = leaver.left = Ui("left");
        picker.right = leaver.right = Ui("right");
        picker.handBrake = leaver.handBrake = Ui("handBrake");
        picker.joyStick = leaver.joyStick = Scene.Obj("joyStick");
        picker.btn_Character = leaver.btn_Character = Scene.Hidden("btn_Character");
        picker.btn_Punch = leaver.btn_Punch = Scene.Obj("btn_Punch");
        picker.playerLife = leaver.playerLife = new GameObject[5];
        for (int i = 0; i < 5; i++) picker.playerLife[i] = Scene.Hidden("life" + i);
        picker.playerHealth = leaver.playerHealth = new[] { Scene.Obj("health0"), Scene.Obj("health1") };
        leaver.player = player;
        GameObject[] dummies = { DummyCar(1, 10), DummyCar(2, 20) };
        // The drivable cars start hidden, each with a disabled radar and three hidden parts as
        // children 0 to 2.
        GameObject[] cars = { Scene.Hidden("car1"), Scene.Hidden("car2") };
        foreach (GameObject car in cars)
        {
            car.AddComponent<RadarSystem>().enabled = false;
            for (int i = 0; i < 3; i++) Scene.Hidden("part" + i, car);
        }
        picker.dummyCar1 = leaver.dummyCar1 = dummies[0];
        picker.dummyCar2 = leaver.dummyCar2 = dummies[1];
        picker.car1 = leaver.car1 = cars[0];
        picker.car2 = leaver.car2 = cars[1];
        // Each cube sits 5 units in z from its dummy car and marks where the player reappears
        // after leaving that car.
        leaver.playerCube1 = Scene.Obj("playerCube1", 10, 0, 5);
        leaver.playerCube2 = Scene.Obj("playerCube2", 20, 0, 5);
        Engine.Step();

        // Moving 20 in x carries the player onto dummy car 2. Tag 2 selects cars[1], which is
        // shown at the dummy's position (20, 0, 0) while the dummy and the player are hidden.
        controller.Move(new Vector3(20, 0, 0));
        Assert.Equal(2, carPicker.carTag);
        Assert.Same(cars[1], carPicker.selectedCar);
        Assert.True(cars[1].activeSelf && picker.carCam.activeSelf && picker.carControlls.activeSelf);
        Assert.Equal(new Vector3(20, 0, 0), cars[1].transform.position);
        Assert.False(dummies[1].activeSelf || player.activeSelf || picker.joyStick.activeSelf || picker.btn_Punch.activeSelf);
        Assert.False(cam.enabled);
        Assert.True(picker.gas.GetComponent<Image>().enabled && picker.left.GetComponent<Image>().enabled);
        Assert.True(cars[1].GetComponent<RadarSystem>().enabled && TimeController.isCar);
        // Entering sets five car lives and shows all five hearts.
        Assert.Equal(5, TimeController.carLife);
        Assert.True(System.Array.TrueForAll(picker.playerLife, l => l.activeSelf));
        Assert.False(dummies[1].GetComponent<charterscript2>().enabled);

        // The car is moved to x 30 before leaving, and the parked dummy is expected to follow it
        // there while the player returns at playerCube2.
        cars[1].transform.position = new Vector3(30, 0, 0);
        leaver.btn_Transformar();
        Assert.True(player.activeSelf && dummies[1].activeSelf && cam.enabled && picker.joyStick.activeSelf);
        Assert.Equal(new Vector3(20, 0, 5), player.transform.position);
        Assert.Equal(new Vector3(30, 0, 0), dummies[1].transform.position);
        Assert.False(dummies[1].transform.GetChild(1).GetComponent<tyrerotate>().enabled);
        Assert.False(cars[1].activeSelf || picker.carCam.activeSelf || picker.carControlls.activeSelf || TimeController.isCar);
        Assert.False(picker.gas.GetComponent<Image>().enabled || System.Array.Exists(picker.playerLife, l => l.activeSelf));

        // From (20, 0, 5) this move ends at (10, 0, 0), which is dummy car 1, so tag 1 selects
        // cars[0].
        controller.Move(new Vector3(-10, 0, -5));
        Assert.Equal(1, carPicker.carTag);
        Assert.True(cars[0].activeSelf && cars[0].GetComponent<RadarSystem>().enabled);
        Assert.False(dummies[0].activeSelf || player.activeSelf);
        leaver.btn_Transformar();
        Assert.Equal(new Vector3(10, 0, 5), player.transform.position);
        Assert.True(dummies[0].activeSelf);

        // Entering with 2 lives keeps 2 and does not refill to 5: hearts 3 and 4 show, and part 1
        // of the car is shown; from the origin, the move reaches dummy car 2, now at x 30.
        TimeController.carLife = 2;
        player.transform.position = new Vector3(0, 0, 0);
        controller.Move(new Vector3(30, 0, 0));
        Assert.Equal(2, TimeController.carLife);
        Assert.Equal(new[] { false, false, false, true, true }, System.Array.ConvertAll(picker.playerLife, l => l.activeSelf));
        Assert.True(cars[1].transform.GetChild(1).gameObject.activeSelf);
    }

    class Drive
    {
        public GameDialogs dialogs;
        public GameObject car, player;
        public VehicleCollisionDetecter detecter;
    }

    /// <summary>A level with the player driving car 1, which carries VehicleCollisionDetecter.</summary>
    static Drive Driving(int level)
    {
        // OpenLevel supplies the dialogues; car1 is then built with three hidden parts and set as
        // the selected car before the detecter is added.
        var drive = new Drive { dialogs = LevelFlowTests.OpenLevel(level) };
        drive.car = Scene.Obj("car1");
        drive.car.AddComponent<BoxCollider>();
        drive.car.AddComponent<Rigidbody>();
        drive.car.AddComponent<AudioSource>().enabled = false;
        drive.car.AddComponent<RadarSystem>();
        for (int i = 0; i < 3; i++) Scene.Hidden("part" + i, drive.car);
        carPicker.selectedCar = drive.car;
        drive.detecter = drive.car.AddComponent<VehicleCollisionDetecter>();
        // WireAll creates every GameObject field of the detecter, and the five driving controls
        // then get Images by field name.
        Scene.WireAll(drive.detecter);
        foreach (string ui in new[] { "gas", "back", "left", "right", "handBrake" })
            ((GameObject)typeof(VehicleCollisionDetecter).GetField(ui).GetValue(drive.detecter)).AddComponent<Image>();
        drive.detecter.playerLife = new GameObject[5];
        // The hearts start active, so each crash can be seen hiding one.
        for (int i = 0; i < 5; i++) drive.detecter.playerLife[i] = Scene.Obj("heart" + i);
        drive.player = drive.detecter.player;
        drive.player.SetActive(false);
        // The player is expected back at (50, 0, 0) when the car is handed back.
        drive.detecter.playerCube.transform.position = new Vector3(50, 0, 0);
        drive.detecter.playerDes1.SetActive(false);
        drive.detecter.btn_Sniper.SetActive(false);
        // Paused gets a collider far above the car, out of reach of the hits, so the test can
        // check that a wreck disables it.
        Scene.Obj("Paused").AddComponent<BoxCollider>().transform.position = new Vector3(0, 100, 0);
        // The main camera starts off while the player drives; a wreck or a hand-back must turn it
        // on again.
        Camera.main.enabled = false;
        Engine.Step();
        return drive;
    }

    /// <summary>Moves an object into the driven car, which falls as it has no ground, for one frame, then away again.</summary>
    static void Hit(GameObject other)
    {
        Vector3 away = other.transform.position;
        // Moving the object back and stepping again ends the contact, so repeated Hits with one
        // object count as separate crashes.
        other.transform.position = carPicker.selectedCar.transform.position;
        Engine.Step();
        other.transform.position = away;
        Engine.Step();
    }

    static GameObject Thing(string name, string tag, float x)
    {
        GameObject go = Scene.Obj(name, x, 0, 0, tag: tag);
        go.AddComponent<BoxCollider>();
        return go;
    }

    [Fact]
    public void EachCrashCostsOneLifeAndTheLastFailsTheLevel()
    {
        Drive d = Driving(5);
        GameObject wall = Thing("wall", "wall", 10);
        // Each wall hit takes one life and hides the top heart still shown: at 4 lives heart 4
        // goes and heart 3 stays.
        Hit(wall);
        Assert.Equal(4, TimeController.carLife);
        Assert.False(d.detecter.playerLife[4].activeSelf);
        Assert.True(d.detecter.playerLife[3].activeSelf);
        Assert.Equal("Handheld.Vibrate", Engine.Calls[Engine.Calls.Count - 1]);
        Hit(wall);
        Assert.False(d.car.transform.GetChild(1).gameObject.activeSelf);
        Hit(wall);
        Assert.Equal(2, TimeController.carLife);
        // Part 1 of the car is still hidden at 3 lives and shows at 2.
        Assert.True(d.car.transform.GetChild(1).gameObject.activeSelf);
        // Objects tagged ground or Done cost no life.
        Hit(Thing("ground", "ground", 10));
        Hit(Thing("marker", "Done", 10));
        Assert.Equal(2, TimeController.carLife);
        Hit(wall);
        Assert.Equal(1, TimeController.carLife);
        Assert.False(d.car.transform.GetChild(2).gameObject.activeSelf);

        // The hit at 1 life wrecks the car: part 2, its sound, the main camera and a kinematic
        // body come back, and the car controls and the Paused collider are switched off.
        Hit(wall);
        Assert.True(d.car.transform.GetChild(2).gameObject.activeSelf);
        Assert.True(d.car.GetComponent<AudioSource>().enabled);
        Assert.False(GameObject.Find("Paused").GetComponent<BoxCollider>().enabled);
        Assert.False(d.detecter.btn_Car.activeSelf || d.detecter.carcamera.activeSelf || d.detecter.carControlls.activeSelf);
        Assert.True(Camera.main.enabled && d.car.GetComponent<Rigidbody>().isKinematic);
        Assert.False(d.dialogs.failed.activeSelf);
        // The failed dialogue is delayed; after ten seconds it shows, time is stopped and the last
        // heart is hidden.
        Engine.Run(10f);
        Assert.True(d.dialogs.failed.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(d.detecter.playerLife[0].activeSelf);
    }

    [Fact]
    public void TrafficCarsStopPedestriansFallAndTheHelicopterFails()
    {
        Drive d = Driving(5);
        // Two dummy cars stand in as traffic; each hit stops its patrol and costs one life, taking
        // 5 down to 3, and both patrols move again after 3 seconds.
        d.detecter.traficCars = new[] { DummyCar(1, 10), DummyCar(2, 20) };
        var patrol = d.detecter.traficCars[0].GetComponent<charterscript2>();
        Hit(d.detecter.traficCars[0]);
        Hit(d.detecter.traficCars[1]);
        Assert.False(patrol.enabled || d.detecter.traficCars[1].GetComponent<charterscript2>().enabled);
        Assert.Equal(3, TimeController.carLife);
        Engine.Run(3f);
        Assert.True(patrol.enabled && d.detecter.traficCars[1].GetComponent<charterscript2>().enabled);

        // A hit on an Enemy-tagged walker retags it Done, hides its body, turns off its collider
        // and patrol, plays death and adds one to enemyCounter, and costs no life.
        GameObject walker = Thing("pedestrian", "Enemy", 10);
        walker.AddComponent<Animation>();
        walker.AddComponent<charterscript2>().pathsGiven = patrol.pathsGiven;
        Scene.Obj("body", 10, 0, 0, walker);
        Hit(walker);
        Assert.Equal("Done", walker.tag);
        Assert.False(walker.transform.GetChild(0).gameObject.activeSelf || walker.GetComponent<BoxCollider>().enabled || walker.GetComponent<charterscript2>().enabled);
        Assert.Equal("death", walker.GetComponent<Animation>().playing);
        Assert.Equal(1, TimeController.enemyCounter);
        Assert.Equal(3, TimeController.carLife);

        // Touching an indi-tagged object removes the object named PlayerIndicater.
        Scene.Obj("PlayerIndicater");
        Hit(Thing("indicator", "indi", 10));
        Assert.Null(GameObject.Find("PlayerIndicater"));

        // The helicopter parts are found by name, so they exist before the heli hit grays the
        // body, stops both fans, hides btn_Car and shows part 2.
        Scene.Obj("polySurface786").AddComponent<MeshRenderer>();
        Scene.Obj("polySurface342").AddComponent<heliBigFanRotate>();
        Scene.Obj("polySurface785").AddComponent<heliSmallFanRotate>();
        d.detecter.grayMaterial = new Material();
        Hit(Thing("helicopter", "heli", 10));
        Assert.Same(d.detecter.grayMaterial, GameObject.Find("polySurface786").GetComponent<Renderer>().material);
        Assert.False(GameObject.Find("polySurface342").GetComponent<heliBigFanRotate>().enabled);
        Assert.False(GameObject.Find("polySurface785").GetComponent<heliSmallFanRotate>().enabled);
        Assert.False(d.car.GetComponent<RadarSystem>().enabled || d.detecter.btn_Car.activeSelf);
        Assert.True(d.car.transform.GetChild(2).gameObject.activeSelf);
        Engine.Run(10.1f);
        Assert.True(d.dialogs.failed.activeSelf);
    }

    [Fact]
    public void DestinationsHandTheCarBackAndTheGarageEndsTheLevel()
    {
        Drive d = Driving(5);
        // Both fields are static and set before the hit; reaching the destination moves
        // targetCounter from 1 to 2.
        targetpod1.targetCounter = 1;
        TimeController.gunIsSelected = false;
        Scene.Obj("carDestination");
        // Reaching the carDes trigger returns the player to playerCube, restores the player's
        // controls and camera, and removes carDestination.
        Thing("destination", "carDes", 10).GetComponent<BoxCollider>().isTrigger = true;
        Hit(GameObject.Find("destination"));
        Assert.Equal(2, targetpod1.targetCounter);
        Assert.True(d.detecter.playerDes1.activeSelf && d.detecter.btn_Sniper.activeSelf && TimeController.activeEnemies);
        Assert.True(d.player.activeSelf && d.detecter.joyStick.activeSelf && Camera.main.enabled);
        Assert.Equal(new Vector3(50, 0, 0), d.player.transform.position);
        Assert.True(d.car.GetComponent<Rigidbody>().isKinematic);
        Assert.False(d.detecter.carControlls.activeSelf || d.detecter.carcamera.activeSelf || d.detecter.carArrow.activeSelf || d.detecter.carCharacter.activeSelf);
        Assert.Null(GameObject.Find("carDestination"));

        // The shutter trigger hides itself and plays the garage shutter's animation, which the
        // test adds so that it can play.
        GameObject shutter = Thing("shutterTrigger", "shutter", 10);
        shutter.GetComponent<BoxCollider>().isTrigger = true;
        d.detecter.garageShutter.AddComponent<Animation>();
        Hit(shutter);
        Assert.False(shutter.activeSelf);
        Assert.True(d.detecter.garageShutter.GetComponent<Animation>().isPlaying);

        GameObject garage = Thing("garage", "garageDes", 10);
        garage.GetComponent<BoxCollider>().isTrigger = true;
        // The garage trigger hides carDes, and the success dialogue appears within one second.
        Hit(garage);
        Assert.False(d.detecter.carDes.activeSelf);
        Assert.False(d.dialogs.success.activeSelf);
        Engine.Run(1f);
        Assert.True(d.dialogs.success.activeSelf);
    }

    /// <summary>
    /// The velocity is set so a crash can be checked to pass it on to the explosion.
    /// </summary>
    static GameObject Helicopter(out Rigidbody body)
    {
        GameObject heli = Scene.Obj("helicopter", 0, 10, 0);
        body = heli.AddComponent<Rigidbody>();
        body.isKinematic = true;
        body.velocity = new Vector3(3, 0, 0);
        return heli;
    }

    [Fact]
    public void HelicopterRotorsTurnAndItCrashesOrLandsOnThePad()
    {
        Engine.Reset();
        GameObject rotor = Scene.Obj("rotor");
        // At 10 rpm, which is 60° a second, the expected 2.4° after two steps fits a step of 0.02
        // s.
        rotor.AddComponent<HelliRotor>().rotationsPerMinute = 10;
        GameObject bigFan = Scene.Obj("bigFan");
        bigFan.AddComponent<heliBigFanRotate>();
        GameObject smallFan = Scene.Obj("smallFan");
        smallFan.AddComponent<heliSmallFanRotate>();
        Engine.Step();
        Engine.Step();
        Assert.Equal(2.4f, rotor.transform.eulerAngles.y, 2);
        Assert.Equal(50f, bigFan.transform.eulerAngles.y, 2);
        Assert.Equal(60f, smallFan.transform.eulerAngles.x, 2);

        GameObject heli = Helicopter(out Rigidbody body);
        var bottom = heli.AddComponent<bottomRaycast>();
        Scene.WireAll(bottom);
        bottom.heli = heli;
        // The effect sits at x 100, so a clone found at (0, 10, 0) can only have been placed at
        // the helicopter.
        bottom.Effect = Scene.Obj("Explosion", 100);
        bottom.Effect.AddComponent<Rigidbody>().isKinematic = true;
        // The landed helicopter is expected to take directioncube's heading of y 90.
        bottom.directioncube.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        // The pad sits right under the helicopter, at y 9 against its y 10.
        GameObject pad = Thing("pad", "heliPad", 0);
        pad.transform.position = new Vector3(0, 9, 0);
        // Landing retags the pad done and switches to sniper mode, clearing isCar and hiding the
        // joysticks and the heli button.
        Engine.Step();
        Assert.Equal("done", pad.tag);
        Assert.Equal(90f, heli.transform.eulerAngles.y, 2);
        Assert.True(TimeController.isSniper && bottom.sniperUI.activeSelf && bottom.sniper.activeSelf);
        Assert.False(TimeController.isCar || bottom.joy1.activeSelf || bottom.joy2.activeSelf || bottom.btn_heli.activeSelf);

        // Retagging the pad crash makes the next frame destroy the helicopter; a destroyed object
        // compares as false, which is why Assert.False(heli) is used.
        pad.tag = "crash";
        Engine.Step();
        Assert.True(TimeController.heliIsCrashed);
        Assert.False(heli);
        GameObject explosion = GameObject.Find("Explosion(Clone)");
        Assert.Equal(new Vector3(0, 10, 0), explosion.transform.position);
        Assert.Equal(new Vector3(3, 0, 0), explosion.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void HelicopterCrashesIntoTheSides()
    {
        Engine.Reset();
        GameObject wall = Thing("wall", "crash", -12);
        wall.transform.position = new Vector3(-12, 10, 0);
        GameObject heli = Helicopter(out _);
        heli.AddComponent<leftRaycast>().heli = heli;
        Engine.Step();
        Assert.False(heli);
        Assert.True(TimeController.heliIsCrashed);

        // On the right a wall at x 14 is not reached but one at x 12 is, so the side check reaches
        // at least 12 and short of 14.
        wall.transform.position = new Vector3(14, 10, 0);
        heli = Helicopter(out _);
        heli.AddComponent<rightRaycast>().heli = heli;
        Engine.Step();
        Assert.True(heli);
        wall.transform.position = new Vector3(12, 10, 0);
        Engine.Step();
        Assert.False(heli);
    }

    [Fact]
    public void FighterCrashFailsTheFourthScene()
    {
        GameDialogs d = LevelFlowTests.OpenLevel(4);
        GameObject heli = Scene.Obj("heliController");
        var controller = heli.AddComponent<CharacterController>();
        heli.AddComponent<heliCrash>().fighter = d.fighter;
        // The fighter is shown so that its hiding on the crash can be seen.
        d.fighter.SetActive(true);
        Thing("rock", "crash", 5);
        Engine.Step();
        // Moving 5 in x puts the controller on the crash-tagged rock; the fighter is hidden at
        // once, and the failed dialogue appears after 0.9 s but by 1.1 s.
        controller.Move(new Vector3(5, 0, 0));
        Assert.False(d.fighter.activeSelf);
        Engine.Run(0.9f);
        Assert.False(d.failed.activeSelf);
        Engine.Run(0.2f);
        Assert.True(d.failed.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    static Vector3 Facing(GameObject go) { return go.transform.rotation * Vector3.forward; }

    [Fact]
    public void PointersFaceTheirTargetAndPropsTurn()
    {
        Engine.Reset();
        // target1 is at +x, target2 at -z and, for targetpod1 only, target3 at -x; with the
        // counters untouched, both pods face target1.
        var pod = Scene.Obj("pod").AddComponent<targetpod>();
        pod.target1 = Scene.Obj("t1", 10);
        pod.target2 = Scene.Obj("t2", 0, 0, -10);
        var pod1 = Scene.Obj("pod1").AddComponent<targetpod1>();
        pod1.target1 = pod.target1;
        pod1.target2 = pod.target2;
        pod1.target3 = Scene.Obj("t3", -10);
        GameObject cube = Scene.Obj("cube");
        cube.AddComponent<cuberotatecamera>();
        GameObject slow = Scene.Obj("slow");
        // At rotateSpeed 50, the 1° expected after one step fits the same 0.02 s step.
        slow.AddComponent<slowrotate2>().rotateSpeed = 50;
        GameObject tyre = Scene.Obj("tyre");
        tyre.AddComponent<tyrerotate>();
        var look = Scene.Obj("looker").AddComponent<LookAtTarget>();
        look.target = pod.target1.transform;
        Engine.Step();
        Assert.Equal(1f, Facing(pod.gameObject).x, 3);
        Assert.Equal(1f, Facing(pod1.gameObject).x, 3);
        Assert.Equal(0.8f, cube.transform.eulerAngles.y, 3);
        Assert.Equal(1f, slow.transform.eulerAngles.y, 3);
        Assert.Equal(9f, tyre.transform.eulerAngles.x, 3);
        // LookAtTarget turns only 14.4° toward a target at 90°, so it eases round instead of
        // snapping.
        Assert.Equal(14.4f, look.transform.eulerAngles.y, 2);

        // Each class has its own static targetCounter: 2 turns targetpod to target2 at -z, 3 turns
        // targetpod1 to target3 at -x, and 2 then turns it to target2.
        targetpod.targetCounter = 2;
        targetpod1.targetCounter = 3;
        Engine.Step();
        Assert.Equal(-1f, Facing(pod.gameObject).z, 3);
        Assert.Equal(-1f, Facing(pod1.gameObject).x, 3);
        targetpod1.targetCounter = 2;
        Engine.Step();
        Assert.Equal(-1f, Facing(pod1.gameObject).z, 3);
    }
}

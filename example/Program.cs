// The start: does Unity's part and no more. It builds a small level in code, as a scene file
// would hold it, moves the reticle as the player's gaze would, steps the frame loop, and prints
// what happens. GameControl saves the progress; a second run starts from it.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    /// <summary>
    /// Each Step advances Time.time by this much, so the 30-second cap on the loop below allows
    /// about 1500 steps.
    /// </summary>
    const float Frame = 0.02f;
    static LevelControl level;
    static DoorControl door;
    static GameObject reticle;

    // An inactive object, as a scene holds it before it starts: components are added and their
    // fields set, then SetActive(true) wakes it.
    static GameObject Make(string name, float z, float radius = 0f, bool trigger = false)
    {
        var go = new GameObject(name);
        // Without this, AddComponent would run Awake at once, before the fields set after it are
        // in place.
        go.SetActive(false);
        go.transform.position = new Vector3(0, 0, z);
        if (radius > 0f)
        {
            var c = go.AddComponent<SphereCollider>();
            c.radius = radius;
            c.isTrigger = trigger;
        }
        return go;
    }

    static GameObject Effect(string name, float seconds)
    {
        // A prefab lies outside the hierarchy, so its components get no Awake or Update and a
        // scene load does not destroy it; only copies made from it run.
        GameObject prefab = Engine.Prefab(name);
        // 1 second gives 100 and 0.5 gives 50.
        prefab.AddComponent<WaitThenDestroy>().DelayTime = (int)(seconds * 100);
        return prefab;
    }

    static void BuildLevel()
    {
        GameObject splatter = Effect("Splatter", 1f);
        splatter.AddComponent<SplatterMovement>();

        GameObject control = Make("LEVEL_CONTROL", 0);
        level = control.AddComponent<LevelControl>();
        level.healthTotal = 3;
        control.AddComponent<FadeIn>();
        control.SetActive(true);

        GameObject ball = Make("MazeBall", -8f, 0.5f);
        ball.tag = "MazeBall";
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<AudioSource>();
        MazeBall mazeBall = ball.AddComponent<MazeBall>();
        mazeBall.TalkingSphere = Engine.Prefab("TalkingSphere");
        mazeBall.TalkingSphere.AddComponent<TalkingSphereBehavior>();
        ball.SetActive(true);

        reticle = Make("ReticleCube", -8f, 0.1f, true);
        reticle.tag = "gazerbeam";
        reticle.AddComponent<MeshRenderer>();
        reticle.AddComponent<Rigidbody>().isKinematic = true;
        reticle.AddComponent<Attract>();
        reticle.SetActive(true);

        GameObject spike = Make("Spike", -5f, 0.5f);
        spike.AddComponent<AudioSource>();
        spike.AddComponent<MeshRenderer>();
        spike.AddComponent<Spike>().Splatter = splatter;
        spike.SetActive(true);

        GameObject radarSpike = Make("RadarSpike", -3f, 0.5f);
        radarSpike.AddComponent<AudioSource>();
        radarSpike.AddComponent<RadarSpike>().Splatter = splatter;
        radarSpike.SetActive(true);

        GameObject globe = Make("HealthGlobe", -1f, 0.5f);
        HealthGlobe healthGlobe = globe.AddComponent<HealthGlobe>();
        healthGlobe.ImplosionEffect = Effect("Implosion", 0.5f);
        healthGlobe.HealthIncrease = Effect("HealthIncrease", 0.5f);
        globe.SetActive(true);

        GameObject doorObject = Make("Door", 3f);
        door = doorObject.AddComponent<DoorControl>();
        door.start = Make("DoorClosed", 3f).transform;
        door.end = Make("DoorOpen", 3f).transform;
        // These pose objects are never activated; closed is (0, 0, 3) and open is (2, 0, 3), a
        // 2-unit slide along x.
        door.end.position = new Vector3(2f, 0, 3f);
        doorObject.SetActive(true);

        GameObject switchObject = Make("Switch", 1f, 0.5f);
        switchObject.AddComponent<AudioSource>();
        SwitchControl lever = switchObject.AddComponent<SwitchControl>();
        lever.doors = new[] { door };
        lever.start = lever.end = Make("SwitchPose", 1f).transform;
        switchObject.SetActive(true);

        GameObject exit = Make("LevelExit", 6f, 0.5f, true);
        TeleportOrLoadScene finish = exit.AddComponent<TeleportOrLoadScene>();
        finish.levelFinish = true;
        finish.levelNumber = 1;
        finish.sceneToLoad = "Hub";
        exit.SetActive(true);
    }

    static void BuildHub()
    {
        GameObject hubDoor = Make("HubDoor", 0);
        door = hubDoor.AddComponent<DoorControl>();
        door.start = door.end = hubDoor.transform;
        hubDoor.SetActive(true);

        GameObject gate = Make("LevelOneGate", 0);
        LevelBasedDoorOpen opener = gate.AddComponent<LevelBasedDoorOpen>();
        opener.levels = new[] { 1 };
        opener.doors = new[] { door };
        opener.boss = Make("GateBoss", 0);
        opener.boss.SetActive(true);
        gate.SetActive(true);
    }

    static void Main()
    {
        // Any scene name other than LevelOne builds the hub. BuildHub reassigns door, so after the
        // exit the final print reads the hub's door.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine($"> scene {scene.name} loaded");
            if (scene.name == "LevelOne")
                BuildLevel();
            else
                BuildHub();
        };

        GameObject game = Make("GameControl", 0);
        game.AddComponent<GameControl>();
        game.SetActive(true);
        Console.WriteLine($"> saved progress at start: level 1 finished = {GameControl.control.Level[1]}");

        SceneManager.LoadScene("LevelOne");
        // After two steps the level is built and its behaviours' Start has run, so the health read
        // below comes after Start.
        Engine.Step(Frame);
        Engine.Step(Frame);
        // The last printed values; a line is printed only when one of them changes.
        float health = level.healthCurrent, total = level.healthTotal;
        bool doorOpen = false;
        Console.WriteLine($"> health {health} of {level.healthTotal}");
        // The gaze sweeps down the maze, a little ahead of the ball, which follows the reticle's pull.
        while (SceneManager.GetActiveScene().name == "LevelOne" && Time.time < 30f)
        {
            // 1.5 × 0.02 = 0.03 per step, 1.5 units a second; from z = -8 to the exit at 6 is 14
            // units, about 467 steps or 9.3 seconds.
            reticle.transform.position += new Vector3(0, 0, 1.5f * Frame);
            Engine.Step(Frame);
            // Once the hub has loaded, the level's objects are destroyed and door refers to the
            // hub's door, so the change checks stop here.
            if (SceneManager.GetActiveScene().name != "LevelOne")
                break;
            if (level.healthCurrent != health || level.healthTotal != total)
            {
                health = level.healthCurrent;
                total = level.healthTotal;
                Console.WriteLine($"> health {level.healthCurrent} of {level.healthTotal}");
            }
            if (door.doorOpen != doorOpen)
            {
                doorOpen = door.doorOpen;
                Console.WriteLine($"> door {(doorOpen ? "opening" : "closing")}");
            }
        }
        // Ten more steps, 0.2 seconds, let the hub's behaviours start and act before the results
        // are read.
        for (int i = 0; i < 10; i++)
            Engine.Step(Frame);

        Console.WriteLine($"> hub door open = {door.doorOpen}, its boss gone = {GameObject.Find("GateBoss") == null}");
        // Substring(0, 5) needs a saved string of at least five characters; a shorter or missing
        // one throws here.
        Console.WriteLine($"> level 1 finished = {GameControl.control.Level[1]}; saved Level flags begin \"{PlayerPrefs.GetString("Level").Substring(0, 5)}\"");
    }
}

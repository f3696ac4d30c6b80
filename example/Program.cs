// The start plays the engine's part: it builds one scene in code, runs the engine's loop over it
// for three seconds and prints what came of each script.
using System;
using System.Collections.Generic;
using System.Linq;
using EVP;
using RootMotion.Demos;
using RootMotion.FinalIK;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

class Program
{
    /// <summary>
    /// Objects made before the loop get Start on frame 0. Ones made during a frame, such as spawned
    /// cars, appear in the next frame's snapshot and get Start then, and the started set limits
    /// Start to once per object.
    /// </summary>
    static void Main()
    {
        // The Money script shares its object with the Text printed at the end, and isPlayer is set
        // before Start runs.
        Text moneyText = new GameObject("MoneyText").AddComponent<Text>();
        moneyText.gameObject.AddComponent<Money>().isPlayer = true;

        // The scene before the race stores the chosen enemy car prefabs.
        EnemySpawner spawner = new GameObject("EnemySpawner").AddComponent<EnemySpawner>();
        GameObject[] cars = { new GameObject("EnemyCar0"), new GameObject("EnemyCar1") };
        // Spawn points become the spawner's children in car order, so the copies belong at (0, 0,
        // 10) and (4, 0, 10); the tests expect the copies to have no VehicleStandardInput.
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i].AddComponent<VehicleStandardInput>();
            Transform spawnPoint = new GameObject("SpawnPoint").transform;
            spawnPoint.position = new Vector3(4 * i, 0, 10);
            spawnPoint.SetParent(spawner.transform);
        }
        // The spawner's Start reads this entry and the tests expect it to be removed afterwards,
        // so it serves one spawn.
        GameSettings.Set(Strings.EnemyObjectsName, new EnemyObjects { carsObjects = cars });

        new GameObject("Garage").transform.position = new Vector3(5, 0, -3);
        GoOnStart follower = new GameObject("Follower").AddComponent<GoOnStart>();
        // Only the component's name changes, so the object is still called Follower; on the level
        // load at frame 50 it follows the object named Garage.
        follower.name = "Garage";

        KepceUcu tip = new GameObject("KepceUcu").AddComponent<KepceUcu>();
        tip.clockwise = KeyCode.E;
        tip.counterClockwise = KeyCode.Q;
        // E stays held until frame 100, which is a hundred fixed steps of 0.6 degrees, so the tip
        // reaches the 45-degree limit after about 75 steps and stops there or one step past it.
        tip.maxAngle = 45;
        tip.minAngle = -45;

        KepceDizTrigger levelPrefab = new GameObject("LevelTrigger").AddComponent<KepceDizTrigger>();
        new GameObject("KepceDiz").AddComponent<KepceDizController>().normalTrigger = levelPrefab.gameObject;

        SimpleAimingSystem aiming = new GameObject("Character").AddComponent<SimpleAimingSystem>();
        aiming.aimPoser = aiming.gameObject.AddComponent<AimPoser>();
        aiming.aimPoser.poses = new[]
        {
            new AimPoser.Pose { name = "AimForward", direction = Vector3.forward },
            new AimPoser.Pose { name = "AimRight", direction = Vector3.right }
        };
        aiming.aim = aiming.gameObject.AddComponent<AimIK>();
        aiming.aim.solver.target = new GameObject("Target").transform;
        // Seen from the unturned character at the origin, (3, 1, 1) lies nearer right than
        // forward, so the weights move toward AimRight.
        aiming.aim.solver.target.position = new Vector3(3, 1, 1);
        aiming.aim.solver.bones = new[] { aiming.transform };
        aiming.head = aiming.gameObject.AddComponent<LookAtIK>();
        aiming.animator = aiming.gameObject.AddComponent<Animator>();

        HashSet<GameObject> started = new HashSet<GameObject>();
        CrossPlatformInputManager.SetKeyDown(KeyCode.E);
        for (int frame = 0; frame < 150; frame++)
        {
            GameObject[] scene = UnityEngine.Object.FindObjectsOfType<GameObject>();
            if (frame == 50)
            {
                foreach (GameObject go in scene)
                    go.SendMessage("OnLevelWasLoaded", 1);
                // The net change is 70, so the text ends at any Money preference already loaded
                // plus 70.
                Money.AddMoney(100);
                Money.SubtractMoney(30);
            }
            if (frame == 100)
                CrossPlatformInputManager.SetKeyUp(KeyCode.E);
            if (frame == 149)
            {
                // Two boxes are set on the lower level and one on the upper level.
                KepceDizTrigger[] levels = UnityEngine.Object.FindObjectsOfType<KepceDizTrigger>().Where(level => level != levelPrefab).ToArray();
                for (int i = 0; i < 3; i++)
                    levels[i / 2].gameObject.SendMessage("OnTriggerEnter", new GameObject("Box") { layer = 9 }.AddComponent<Collider>());
            }
            foreach (string message in new[] { "Start", "FixedUpdate", "Update", "LateUpdate" })
            {
                foreach (GameObject go in scene)
                {
                    if (message != "Start" || started.Add(go))
                        go.SendMessage(message);
                }
            }
        }

        foreach (EnemyCar car in UnityEngine.Object.FindObjectsOfType<EnemyCar>())
            Console.WriteLine(car.gameObject.name + " stands at " + car.transform.position);
        // Atan2(-y, z) of the turned forward vector is the tip's angle about the x axis, the same
        // measure the tests use.
        Vector3 facing = tip.transform.rotation * Vector3.forward;
        Console.WriteLine($"The bucket tip turned {Math.Atan2(-facing.y, facing.z) * 180 / Math.PI:F1} degrees");
        Console.WriteLine(moneyText.text);
        foreach (AimPoser.Pose pose in aiming.aimPoser.poses)
            Console.WriteLine($"Pose {pose.name} weight {aiming.animator.GetFloat(pose.name):F2}");
        Console.WriteLine("The follower stands at " + follower.transform.position);
    }
}

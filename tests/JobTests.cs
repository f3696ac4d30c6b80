using System;
using System.IO;
using System.Linq;
using EVP;
using RootMotion.Demos;
using RootMotion.FinalIK;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene : IDisposable
{
    protected StringWriter log = new StringWriter();

    protected Scene()
    {
        Console.SetOut(log);
        // Preferences sit in a static dictionary, and clearing it in memory keeps one test's money
        // from reaching the next.
        PlayerPrefs.DeleteAll();
    }

    public void Dispose()
    {
        foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
            Object.Destroy(go);
        CrossPlatformInputManager.SetKeyUp(KeyCode.E);
        CrossPlatformInputManager.SetKeyUp(KeyCode.Q);
    }

    protected static void Send(Component component, string message, object value = null, int times = 1)
    {
        for (int i = 0; i < times; i++)
            component.gameObject.SendMessage(message, value);
    }
}

public class EnemySpawnerTests : Scene
{
    EnemySpawner spawner = new GameObject("Spawner").AddComponent<EnemySpawner>();

    [Fact]
    public void SpawnsEachCarAtItsChildWithoutPlayerInput()
    {
        GameObject[] cars = { new GameObject("Car"), new GameObject("Car") };
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i].AddComponent<VehicleStandardInput>();
            Transform spawnPoint = new GameObject("Spawn").transform;
            spawnPoint.position = new Vector3(i, 0, 5);
            spawnPoint.SetParent(spawner.transform);
        }
        GameSettings.Set(Strings.EnemyObjectsName, new EnemyObjects { carsObjects = cars });

        Send(spawner, "Start");

        // Only the copies carry EnemyCar and they are found in creation order, so spawned[1] is
        // the second car at the second child.
        EnemyCar[] spawned = Object.FindObjectsOfType<EnemyCar>();
        Assert.Equal(new Vector3(1, 0, 5), spawned[1].transform.position);
        Assert.True(spawned[0].GetComponent<VehicleStandardInput>() == null);
        Assert.Null(GameSettings.Get(Strings.EnemyObjectsName));
        // The destroyed spawner is still a live reference, so the stub's == is used, which counts
        // destroyed objects as null, where Assert.Null would fail.
        Assert.True(spawner == null);
    }

    [Fact]
    public void WithoutTheSettingLogsTheError()
    {
        Send(spawner, "Start");

        Assert.Contains("Error: " + Strings.EnemyObjectsNameNotFound, log.ToString());
    }
}

public class GoOnStartTests : Scene
{
    GoOnStart follower = new GameObject("Follower").AddComponent<GoOnStart>();

    [Fact]
    public void FollowsTheNamedObjectOnLevelLoad()
    {
        Transform spot = new GameObject("Spot").transform;
        spot.position = new Vector3(1, 2, 3);
        spot.Rotate(Vector3.up, 90, Space.Self);
        follower.name = "Spot";

        Send(follower, "OnLevelWasLoaded", 1);

        Assert.Equal(spot.position, follower.transform.position);
        Assert.Equal(spot.rotation, follower.transform.rotation);
    }

    [Fact]
    public void AnUnknownNameLeavesItWhereItIsAndLevelZeroDestroysIt()
    {
        follower.name = "Nowhere";
        Send(follower, "OnLevelWasLoaded", 2);
        Assert.Equal(new Vector3(), follower.transform.position);

        // Level 0 destroys the follower, and the stub's Destroy takes it out of the live list, so
        // Find by the object's name gives null.
        Send(follower, "OnLevelWasLoaded", 0);
        Assert.Null(GameObject.Find("Follower"));
    }
}

public class StackingTests : Scene
{
    KepceDizController controller = new GameObject("Controller").AddComponent<KepceDizController>();
    KepceDizTrigger[] levels;

    public StackingTests()
    {
        KepceDizTrigger prefab = new GameObject("Level").AddComponent<KepceDizTrigger>();
        controller.normalTrigger = prefab.gameObject;
        Send(controller, "Start");
        levels = Object.FindObjectsOfType<KepceDizTrigger>().Where(level => level != prefab).ToArray();
        Send(levels[0], "OnTriggerEnter", Box(9));
    }

    static Collider Box(int layer)
    {
        return new GameObject("Box") { layer = layer }.AddComponent<Collider>();
    }

    [Fact]
    public void FillingBothLevelsBeatsTheGame()
    {
        Assert.Equal(new[] { 2, 1 }, levels.Select(level => level.overlapLimit));
        Send(levels[0], "OnTriggerEnter", Box(9));
        Send(levels[1], "OnTriggerEnter", Box(9));

        // With the constructor's box, the counts meet both limits, 2 and 1, so Update logs the
        // win.
        Send(controller, "Update");

        Assert.Contains("Error: YOU BEAT THE GAME.", log.ToString());
    }

    [Fact]
    public void OffLayerDoesNotCountLeavingLowersTheCountAndOneObjectCannotFillBothLevels()
    {
        Collider box = Box(9);
        Send(levels[0], "OnTriggerEnter", Box(0));
        Assert.False(levels[0].reached);
        // This box brings the lower level to 2, its limit, and leaving takes it back to 1, so
        // reached is false again.
        Send(levels[0], "OnTriggerEnter", box);
        Send(levels[0], "OnTriggerExit", box);
        Assert.False(levels[0].reached);

        Send(levels[0], "OnTriggerEnter", box);
        // The same box is already counted on the lower level, and the upper level is expected not
        // to count it, so no win is logged.
        Send(levels[1], "OnTriggerEnter", box);
        Send(controller, "Update");

        Assert.False(levels[1].reached);
        Assert.DoesNotContain("YOU BEAT", log.ToString());
    }
}

public class KepceUcuTests : Scene
{
    KepceUcu tip = new GameObject("Tip").AddComponent<KepceUcu>();

    public KepceUcuTests()
    {
        tip.clockwise = KeyCode.E;
        tip.counterClockwise = KeyCode.Q;
        tip.maxAngle = 1;
        tip.minAngle = -1;
    }

    float TurnedAfter(int fixedSteps)
    {
        Send(tip, "FixedUpdate", null, fixedSteps);
        Vector3 facing = tip.transform.rotation * Vector3.forward;
        // Atan2(-y, z) of the turned forward vector is its angle about the x axis, positive for E;
        // rounding to three places keeps float error out of the equality checks.
        return (float)Math.Round(Math.Atan2(-facing.y, facing.z) * 180 / Math.PI, 3);
    }

    [Fact]
    public void KeysTurnItThirtyDegreesASecondAndClockwiseWins()
    {
        tip.maxAngle = 90;
        CrossPlatformInputManager.SetKeyDown(KeyCode.Q);
        // 30 degrees a second times the 0.02-second step is 0.6 degrees. Q goes to -0.6, then
        // -1.2, which is past -1, so the last three steps do nothing.
        Assert.Equal(-1.2f, TurnedAfter(5));

        CrossPlatformInputManager.SetKeyDown(KeyCode.E);
        // With both keys held E wins: ten steps of 0.6 from -1.2 give 4.8, well under 90.
        Assert.Equal(4.8f, TurnedAfter(10));
    }

    [Fact]
    public void StopsPastItsLimitTheOtherKeyTurnsItBackAndAutoSpinSwingsTowardMinAngleFirst()
    {
        CrossPlatformInputManager.SetKeyDown(KeyCode.E);
        Assert.Equal(1.2f, TurnedAfter(5));
        CrossPlatformInputManager.SetKeyUp(KeyCode.E);
        CrossPlatformInputManager.SetKeyDown(KeyCode.Q);
        Assert.Equal(0.6f, TurnedAfter(1));

        CrossPlatformInputManager.SetKeyUp(KeyCode.Q);
        tip.autoSpin = true;
        // Auto spin goes to 0, -0.6 and -1.2, then back through -0.6, 0 and 0.6 to 1.2, and one
        // more step returns it to 0.6.
        Assert.Equal(-1.2f, TurnedAfter(3));
        Assert.Equal(1.2f, TurnedAfter(4));
        Assert.Equal(0.6f, TurnedAfter(1));
    }
}

public class MoneyTests : Scene
{
    Money NewMoney(bool isPlayer)
    {
        Money script = new GameObject("Money").AddComponent<Money>();
        script.gameObject.AddComponent<Text>();
        script.isPlayer = isPlayer;
        Send(script, "Start");
        return script;
    }

    [Fact]
    public void PlayerLoadsShowsAndSavesTheAmount()
    {
        PlayerPrefs.SetInt(Strings.PlayerPrefsMoney, 50);
        Text text = NewMoney(true).GetComponent<Text>();
        Assert.Equal(Strings.MoneyText + 50, text.text);

        Money.AddMoney(20);
        Money.SubtractMoney(5);

        // 50 + 20 - 5 = 65, which is both shown and stored in the preferences.
        Assert.Equal(Strings.MoneyText + 65, text.text);
        Assert.Equal(65, PlayerPrefs.GetInt(Strings.PlayerPrefsMoney, 0));
        NewMoney(true);
        Assert.Contains("Error: " + Strings.MultipleMoneyScripts, log.ToString());
    }

    [Fact]
    public void NonPlayerAddsToTheSavedTotalAndWithoutInstanceTheSavedAmountIsGiven()
    {
        PlayerPrefs.SetInt(Strings.PlayerPrefsMoney, 100);
        Money shop = NewMoney(false);
        shop.money = 30;

        Money.AddMoney(5);

        // GetMoney gives 0 while the non-player instance lives. Once that instance is destroyed,
        // the expected 135 is the saved 100 plus its 30 plus the 5 added.
        Assert.Equal(0, Money.GetMoney());
        Object.Destroy(shop.gameObject);
        Assert.Equal(135, Money.GetMoney());
    }

    [Fact]
    public void ContextMenuMaxesTheMoneyAndClearsEveryPreference()
    {
        Money money = NewMoney(true);
        PlayerPrefs.SetInt("Other", 1);
        Send(money, "Max");
        Assert.Equal(9999999, PlayerPrefs.GetInt(Strings.PlayerPrefsMoney, 0));

        Send(money, "Min");
        // Min clears every preference, not just money, so the sum of both keys is 0.
        Assert.Equal(0, PlayerPrefs.GetInt(Strings.PlayerPrefsMoney, 0) + PlayerPrefs.GetInt("Other", 0));
    }
}

public class AimingTests : Scene
{
    SimpleAimingSystem aiming = new GameObject("Character").AddComponent<SimpleAimingSystem>();
    Transform target = new GameObject("Target").transform;

    public AimingTests()
    {
        GameObject character = aiming.gameObject;
        aiming.aimPoser = character.AddComponent<AimPoser>();
        aiming.aimPoser.poses = new[]
        {
            new AimPoser.Pose { name = "Forward", direction = Vector3.forward },
            new AimPoser.Pose { name = "Right", direction = Vector3.right }
        };
        aiming.aim = character.AddComponent<AimIK>();
        aiming.aim.solver.bones = new[] { aiming.transform };
        aiming.head = character.AddComponent<LookAtIK>();
        aiming.head.solver.target = target;
        aiming.animator = character.AddComponent<Animator>();
        aiming.animator.SetFloat("Right", 1);
        Send(aiming, "Start");
    }

    [Fact]
    public void FadesTowardThePoseClosestToTheTargetInLocalSpaceThenUpdatesTheIK()
    {
        // After Start both IK components are off, yet their solvers are found updated after
        // LateUpdate.
        Assert.False(aiming.aim.enabled || aiming.head.enabled);
        // The character faces world right, so a target there is straight ahead.
        aiming.transform.Rotate(Vector3.up, 90, Space.Self);
        // Taken into the turned character's space, (5, 0, 1) becomes (-1, 0, 5), far nearer
        // forward than right.
        target.position = new Vector3(5, 0, 1);
        aiming.aim.solver.target = target;

        Send(aiming, "LateUpdate");

        // One LateUpdate moves each weight by 0.1, Forward up from 0 and Right down from 1; the 4
        // is the decimal precision of the check.
        Assert.Equal(0.1f, aiming.animator.GetFloat("Forward"), 4);
        Assert.Equal(0.9f, aiming.animator.GetFloat("Right"), 4);
        Assert.Equal(target.position, aiming.aim.solver.IKPosition);
        Assert.Equal(target.position, aiming.head.solver.IKPosition);
    }

    [Fact]
    public void WithoutATargetOrHeadWarnsAndChangesNothing()
    {
        aiming.head = null;
        Send(aiming, "Start");
        Send(aiming, "LateUpdate");

        Assert.Contains("Warning: No aiming target", log.ToString());
        Assert.Equal(1, aiming.animator.GetFloat("Right"));
    }
}

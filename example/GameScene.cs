using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the game's scene 0 holds, as the editor would, and keeps the pieces that
/// the host drives. Prefabs are made as assets outside the scene.
/// </summary>
public static class GameScene
{
    public static GridManager grid;
    public static DefenderResourceManager defender;
    public static AttackerManager attackers;
    public static HEALTH health;
    public static Spawner wallSpawner;
    public static Spawner towerSpawner;
    public static Hand leftHand;
    public static Hand rightHand;
    public static SpawnUIManager spawnUI;

    /// <summary>
    /// Registered as scene 0's builder, so a reload runs it again after Host.Clear has destroyed
    /// every object, prefabs too. That is why the prefabs are made here anew and every static field
    /// is reassigned.
    /// </summary>
    public static void Build()
    {
        grid = Make("Grid", Vector3.zero, null).AddComponent<GridManager>();
        grid.gridWidth = 16;
        grid.gridLength = 32;
        // The start zone sits mid-width (16 / 2 = 8), half a unit into the grid. The end zone sits
        // half a unit short of its length (32 - 0.5 = 31.5).
        grid.startZones = new[] { Make("Start zone", new Vector3(8, 0, 0.5f), grid.transform).transform };
        grid.endZone = Make("End zone", new Vector3(8, 0, 31.5f), grid.transform).transform;
        grid.pathTester = Make("Path tester", Vector3.zero, grid.transform);
        grid.pathTester.AddComponent<NavMeshAgent>();
        grid.failSound = Make("Fail sound", Vector3.zero, grid.transform).AddComponent<AudioSource>();
        grid.successSound = Make("Success sound", Vector3.zero, grid.transform).AddComponent<AudioSource>();

        defender = Make("Defender money", Vector3.zero, null).AddComponent<DefenderResourceManager>();
        defender.money = 300;
        attackers = Make("Attacker money", Vector3.zero, null).AddComponent<AttackerManager>();
        attackers.money = 100;

        health = Make("Game", Vector3.zero, null).AddComponent<HEALTH>();
        health.gameOver1 = Make("Game over 2D", Vector3.zero, health.transform).AddComponent<Text>();
        health.gameOver2 = Make("Game over 3D", Vector3.zero, health.transform).AddComponent<Text>();
        health.gameOver1.enabled = false;
        health.gameOver2.enabled = false;
        health.wait = Make("Wait", Vector3.zero, health.transform).AddComponent<Text>();
        health.time2D = Make("Timer 2D", Vector3.zero, health.transform).AddComponent<Text>();
        health.time3D = Make("Timer 3D", Vector3.zero, health.transform).AddComponent<Text>();
        health.helpText = Make("Help", Vector3.zero, health.transform);

        wallSpawner = MakeSpawner("Wall spawner", new Vector3(-1, 1, 2), MakeWallPrefab());
        towerSpawner = MakeSpawner("Tower spawner", new Vector3(-1, 1, 4), MakeTowerPrefab());

        leftHand = MakeHand("Left hand", new Vector3(-1, 1, 0), OVRInput.Controller.LTouch);
        rightHand = MakeHand("Right hand", new Vector3(-1, 1, 1), OVRInput.Controller.RTouch);
        // Each hand refers to the other, so both must exist before either link is set.
        leftHand.otherHand = rightHand;
        rightHand.otherHand = leftHand;

        spawnUI = Make("Spawn buttons", Vector3.zero, null).AddComponent<SpawnUIManager>();
        spawnUI.attackerManager = attackers;
        spawnUI.grid = grid.transform;
        // Spawned attackers start at the first start zone, so the grid must be built before this.
        spawnUI.spawnPoint = grid.startZones[0];
        spawnUI.progressBar = Make("Progress bar", Vector3.zero, spawnUI.transform).AddComponent<Image>();
        // Against 40 damage per hit, a soldier of 100 falls on the third hit and a car of 150 on
        // the fourth. A dino of 300 falls on the eighth.
        spawnUI.soldier = MakeAttacker("Soldier", 100, 20);
        spawnUI.dino = MakeAttacker("Dino", 300, 40);
        spawnUI.car = MakeAttacker("Car", 150, 25);
    }

    public static GameObject Make(string name, Vector3 localPosition, Transform parent)
    {
        GameObject o = new GameObject(name);
        // The world position is not kept, so the localPosition below is in the parent's space, or
        // in world space when parent is null.
        o.transform.SetParent(parent, false);
        o.transform.localPosition = localPosition;
        return o;
    }

    public static GameObject MakeGhost()
    {
        // An asset never runs Start or Update; it is only copied.
        return Host.Asset(new GameObject("Ghost"));
    }

    /// <summary>A 1x1 wall as its prefab holds it: grabbable, with a collider, a rigidbody and a ghost.</summary>
    public static GameObject MakeWallPrefab()
    {
        GameObject prefab = MakeGrabbablePrefab("Wall");
        prefab.AddComponent<Wall>().ghostPrefab = MakeGhost();
        return prefab;
    }

    /// <summary>A prefab that the hand can take: tagged grabbable, with a collider and a rigidbody.</summary>
    static GameObject MakeGrabbablePrefab(string name)
    {
        GameObject prefab = Host.Asset(new GameObject(name));
        prefab.tag = "grabbable";
        prefab.AddComponent<BoxCollider>();
        prefab.AddComponent<Rigidbody>();
        return prefab;
    }

    /// <summary>
    /// A tower's prefab: grabbable, with a collider, a rigidbody, a ghost and a detection sphere,
    /// attacking automatically.
    /// </summary>
    public static T MakeTowerPrefab<T>(string name) where T : DefendingUnit
    {
        GameObject prefab = MakeGrabbablePrefab(name);
        T tower = prefab.AddComponent<T>();
        tower.ghostPrefab = MakeGhost();
        tower.unitCost = 100;
        tower.attackRange = 3;
        tower.damagePerAttack = 40;
        tower.secondsPerAttack = 0.5f;
        tower.attackAutomatically = true;
        // The field is named by a string, so the compiler does not catch a rename of it. Being the
        // prefab's child, the sphere is copied with each tower, and the copy's field points at its
        // own sphere.
        Inspector.Set(tower, "detectionSphere", Make("Detection sphere", Vector3.zero, prefab.transform));
        return tower;
    }

    static GameObject MakeTowerPrefab()
    {
        return MakeTowerPrefab<DefendingUnit>("Tower").gameObject;
    }

    static Spawner MakeSpawner(string name, Vector3 position, GameObject prefab)
    {
        GameObject o = Make(name, position, null);
        // Program.Take passes this collider to the hand's OnTriggerStay, the only way a touch is
        // reported.
        o.AddComponent<BoxCollider>();
        Spawner spawner = o.AddComponent<Spawner>();
        spawner.prefab = prefab;
        return spawner;
    }

    static Hand MakeHand(string name, Vector3 position, OVRInput.Controller controller)
    {
        Hand hand = Make(name, position, null).AddComponent<Hand>();
        hand.thisController = controller;
        return hand;
    }

    static GameObject MakeAttacker(string name, float health, float deploymentCost)
    {
        GameObject prefab = Host.Asset(new GameObject(name));
        prefab.AddComponent<BoxCollider>();
        prefab.AddComponent<NavMeshAgent>();
        AttackingUnit unit = prefab.AddComponent<AttackingUnit>();
        unit.health = health;
        unit.deploymentCost = deploymentCost;
        return prefab;
    }
}

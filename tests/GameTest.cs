using UnityEngine;
using Xunit;

// The stand-in's scene is one for the whole process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh scene 0, built as the start builds it, after its first frame.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Debug.logEnabled = false;
        Host.Clear();
        GameScene.Build();
        Frame();
    }

    protected static void Frame()
    {
        Host.Frame(Program.FrameTime);
    }

    protected static Wall PlaceWall(Vector3 at)
    {
        Wall wall = Program.Take(GameScene.rightHand, GameScene.wallSpawner).GetComponent<Wall>();
        Program.Carry(GameScene.rightHand, at);
        Program.Release(GameScene.rightHand);
        return wall;
    }

    protected static T PlaceTower<T>(Vector3 at) where T : DefendingUnit
    {
        T tower = Program.Take(GameScene.rightHand, GameScene.towerSpawner).GetComponent<T>();
        Program.Carry(GameScene.rightHand, at);
        Program.Release(GameScene.rightHand);
        return tower;
    }

    /// <summary>A wall let go over cell [5, 5], then the tower spawner's tower let go above it.</summary>
    protected static T PlaceTowerOnWall<T>() where T : DefendingUnit
    {
        PlaceWall(new Vector3(5.3f, 1, 5.6f));
        return PlaceTower<T>(new Vector3(5.4f, 2, 5.4f));
    }

    protected static DefendingUnit PlaceTowerOnWall()
    {
        return PlaceTowerOnWall<DefendingUnit>();
    }

    /// <summary>Makes the tower spawner hand out soda spills: ground-placed, halving speed.</summary>
    protected static SodaSpillTower UseSodaSpills()
    {
        SodaSpillTower spill = GameScene.MakeTowerPrefab<SodaSpillTower>("Soda spill");
        spill.placedOnGround = true;
        spill.speedModifier = 0.5f;
        spill.packageModel = GameScene.Make("Package", Vector3.zero, spill.transform);
        spill.chewedModel = GameScene.Make("Chewed", Vector3.zero, spill.transform);
        spill.chewedModel.SetActive(false);
        GameScene.towerSpawner.prefab = spill.gameObject;
        return spill;
    }

    protected static GridManager.GridState[,] Cells()
    {
        return Inspector.Get<GridManager.GridState[,]>(GameScene.grid, "gridStates");
    }

    protected static AttackingUnit MakeSoldier()
    {
        return Object.Instantiate(GameScene.spawnUI.soldier, GameScene.grid.transform).GetComponent<AttackingUnit>();
    }
}

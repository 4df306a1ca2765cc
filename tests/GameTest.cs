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

    /// <summary>A wall let go over cell [5, 5], then a tower let go above it.</summary>
    protected static DefendingUnit PlaceTowerOnWall()
    {
        PlaceWall(new Vector3(5.3f, 1, 5.6f));
        DefendingUnit tower = Program.Take(GameScene.rightHand, GameScene.towerSpawner).GetComponent<DefendingUnit>();
        Program.Carry(GameScene.rightHand, new Vector3(5.4f, 2, 5.4f));
        Program.Release(GameScene.rightHand);
        return tower;
    }

    protected static AttackingUnit MakeSoldier()
    {
        return Object.Instantiate(GameScene.spawnUI.soldier, GameScene.grid.transform).GetComponent<AttackingUnit>();
    }
}

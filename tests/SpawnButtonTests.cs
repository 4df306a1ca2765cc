/*
 * Checks buying attackers through spawnUI.Spawn by index. A purchase is refused during the first
 * second. After that it clones the unit under the grid at the spawn point, charges that unit's
 * cost and starts a cooldown shown by the progress bar.
 */
using UnityEngine;
using Xunit;

public class SpawnButtonTests : GameTest
{
    static Transform LastSpawned()
    {
        // The grid's newest child is taken to be the last unit spawned.
        return GameScene.grid.transform.GetChild(GameScene.grid.transform.childCount - 1);
    }

    [Fact]
    public void ASoldierIsBoughtAtTheSpawnPointOnceTheCooldownIsOver()
    {
        GameScene.spawnUI.Spawn(0);
        Assert.True(Object.FindObjectOfType<AttackingUnit>() == null);
        Assert.Equal(100, GameScene.attackers.money);

        Program.Run(1);
        GameScene.spawnUI.Spawn(0);
        AttackingUnit soldier = Object.FindObjectOfType<AttackingUnit>();
        Assert.Equal("Soldier(Clone)", soldier.name);
        Assert.True(soldier.transform.parent == GameScene.grid.transform);
        Assert.Equal(GameScene.spawnUI.spawnPoint.position.ToString(), soldier.transform.position.ToString());
        Assert.Equal(100 - 20, GameScene.attackers.money);
        Frame();
        // One frame after buying, the bar has shrunk only slightly to 0.98. It reaches 0 once the
        // second cooldown second has run.
        Assert.Equal(0.98f, GameScene.spawnUI.progressBar.transform.localScale.x, 3);
        Program.Run(1);
        Assert.Equal(0, GameScene.spawnUI.progressBar.transform.localScale.x);
    }

    [Fact]
    public void EachUnitCostsItsOwnDeploymentCostAndAnUnpaidOneLeavesNoCooldown()
    {
        Program.Run(1);
        GameScene.spawnUI.Spawn(1);
        Assert.Equal("Dino(Clone)", LastSpawned().name);
        Assert.Equal(100 - 40, GameScene.attackers.money);

        Program.Run(1);
        GameScene.attackers.money = 10;
        // With 10 money the Car, which costs 25, is refused: the last child is still the Dino and
        // nothing is charged. With money restored it spawns at once, so the refused attempt
        // started no cooldown.
        GameScene.spawnUI.Spawn(2);
        Assert.Equal("Dino(Clone)", LastSpawned().name);
        Assert.Equal(10, GameScene.attackers.money);
        GameScene.attackers.money = 100;
        GameScene.spawnUI.Spawn(2);
        Assert.Equal("Car(Clone)", LastSpawned().name);
        Assert.Equal(100 - 25, GameScene.attackers.money);
    }
}

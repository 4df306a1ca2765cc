/*
 * Checks where towers may be placed and what they cost. A tower dropped on a wall snaps to the
 * cell centre one unit up and marks the cell UnitOccupied. It is charged once, and drops over bare
 * ground or at heights outside one to three are refused for free. A soda spill is the exception:
 * it goes on empty ground, marks the cell as a Trap and then blocks a wall there.
 */
using UnityEngine;
using Xunit;

public class PlacementTests : GameTest
{
    [Fact]
    public void ATowerGoesOnTopOfAWallOnceAndIsPaidFor()
    {
        DefendingUnit tower = PlaceTowerOnWall();
        Assert.Equal("(5.50, 1.50, 5.50)", tower.transform.localPosition.ToString());
        Assert.Equal(GridManager.GridState.UnitOccupied, Cells()[5, 5]);
        // Expected balance is the starting 300, less 50 for the wall, less the tower's own
        // unitCost.
        Assert.Equal(300 - 50 - tower.unitCost, GameScene.defender.money);

        // A second, slightly off-centre tower aimed at the same cell must come back null and cost
        // nothing.
        DefendingUnit second = PlaceTower<DefendingUnit>(new Vector3(5.6f, 1.8f, 5.3f));
        Assert.True(second == null);
        Assert.Equal(300 - 50 - tower.unitCost, GameScene.defender.money);
    }

    [Fact]
    public void ATowerIsRefusedOverGroundAndOutsideHeightsOneToThree()
    {
        PlaceWall(new Vector3(5.5f, 1, 5.5f));
        foreach (Vector3 at in new[] { new Vector3(7.5f, 2, 5.5f), new Vector3(5.5f, 0.9f, 5.5f), new Vector3(5.5f, 3.1f, 5.5f) })
        {
            Assert.True(PlaceTower<DefendingUnit>(at) == null, at.ToString());
        }
        // 250 is 300 less the single wall, so none of the three refused towers was charged.
        Assert.Equal(250, GameScene.defender.money);
        Assert.True(PlaceTower<DefendingUnit>(new Vector3(0.5f, 2, 6.5f)) != null);
    }

    [Fact]
    public void ASodaSpillGoesOnEmptyGroundAndLosesItsBoxColliderToTheHand()
    {
        SodaSpillTower prefab = UseSodaSpills();
        SodaSpillTower spill = Program.Take(GameScene.rightHand, GameScene.towerSpawner).GetComponent<SodaSpillTower>();
        // Once taken from the spawner, the spill no longer has a BoxCollider.
        Assert.Null(spill.GetComponent<BoxCollider>());
        Program.Carry(GameScene.rightHand, new Vector3(7.5f, 0.5f, 5.5f));
        Program.Release(GameScene.rightHand);
        Assert.Equal("(7.50, 0.50, 5.50)", spill.transform.localPosition.ToString());
        Assert.Equal(GridManager.GridState.Trap, Cells()[7, 5]);
        Assert.Equal(300 - prefab.unitCost, GameScene.defender.money);

        // The Trap cell refuses a wall, a spill at (0.5, 0.5, 6.5) is refused as well, and the
        // balance keeps only the one spill's cost.
        Assert.True(PlaceWall(new Vector3(7.5f, 1, 5.5f)) == null);
        Assert.True(PlaceTower<SodaSpillTower>(new Vector3(0.5f, 0.5f, 6.5f)) == null);
        Assert.Equal(300 - prefab.unitCost, GameScene.defender.money);
    }
}

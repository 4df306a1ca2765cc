/*
 * Checks placing walls from the wall spawner held in the right hand. While a wall is carried, a
 * ghost snaps to the cell it would fill. On release over an empty, affordable cell, the wall is
 * placed there, the cell is marked Occupied, 50 is charged and the success sound plays. Otherwise
 * the wall is destroyed, the fail sound plays and nothing is spent. A 2x1 wall sits on a cell edge
 * and fills the two cells beside it.
 */
using UnityEngine;
using Xunit;

public class WallTests : GameTest
{
    [Fact]
    public void AWallLetGoOverAnEmptyCellIsPlacedThereAndPaidForOnce()
    {
        Wall wall = Program.Take(GameScene.rightHand, GameScene.wallSpawner).GetComponent<Wall>();
        Program.Carry(GameScene.rightHand, new Vector3(3.7f, 0.4f, 5.2f));
        Frame();
        GameObject ghost = Inspector.Get<GameObject>(wall, "ghost");
        Assert.True(ghost.activeSelf);
        // The hand at (3.7, 0.4, 5.2) snaps to the centre of cell (3, 5), giving (3.5, 0.5, 5.5).
        Assert.Equal("(3.50, 0.50, 5.50)", ghost.transform.localPosition.ToString());
        Program.Release(GameScene.rightHand);
        Assert.Equal("(3.50, 0.50, 5.50)", wall.transform.localPosition.ToString());
        Assert.Equal(GridManager.GridState.Occupied, Cells()[3, 5]);
        Assert.Equal(250, GameScene.defender.money);
        Assert.True(GameScene.grid.successSound.isPlaying);
        Assert.False(GameScene.grid.failSound.isPlaying);

        Wall second = Program.Take(GameScene.rightHand, GameScene.wallSpawner).GetComponent<Wall>();
        Program.Carry(GameScene.rightHand, new Vector3(3.2f, 1, 5.8f));
        Frame();
        // Over the now-occupied cell the ghost is hidden, and releasing destroys the second wall
        // while the first stays.
        Assert.False(Inspector.Get<GameObject>(second, "ghost").activeSelf);
        Program.Release(GameScene.rightHand);
        Assert.True(second == null);
        Assert.True(wall != null);
        Assert.Equal(250, GameScene.defender.money);
        Assert.True(GameScene.grid.failSound.isPlaying);
    }

    [Fact]
    public void AWallTheBudgetCannotPayIsDestroyedAndNothingSpent()
    {
        // 40 is below the 50 a wall costs in these tests.
        GameScene.defender.money = 40;
        Wall wall = PlaceWall(new Vector3(3.5f, 1, 5.5f));
        Assert.True(wall == null);
        Assert.Equal(40, GameScene.defender.money);
        Assert.Equal(GridManager.GridState.Empty, Cells()[3, 5]);
    }

    [Fact]
    public void ATwoByOneWallFacingAlongXSpansTheCellsEitherSideOfItsEdgeAlongZ()
    {
        GameObject prefab = GameScene.MakeWallPrefab();
        prefab.GetComponent<Wall>().type = Wall.WallType.Unit2x1;
        GameScene.wallSpawner.prefab = prefab;
        Wall wall = Program.Take(GameScene.rightHand, GameScene.wallSpawner).GetComponent<Wall>();
        // A yaw of 80 degrees ends up as a facing exactly along x.
        GameScene.rightHand.transform.rotation = Quaternion.Euler(new Vector3(0, 80, 0));
        Program.Carry(GameScene.rightHand, new Vector3(7.7f, 1, 5.6f));
        Program.Release(GameScene.rightHand);

        // The hand at (7.7, 1, 5.6) lands on the edge at z = 6, so cells (7, 5) and (7, 6) are
        // filled while their neighbours stay empty. This wall costs 75, leaving 225.
        Assert.Equal("(7.50, 0.50, 6.00)", wall.transform.localPosition.ToString());
        Assert.Equal(0, Vector3.Angle(Vector3.right, wall.transform.forward), 3);
        GridManager.GridState[,] cells = Cells();
        Assert.Equal(GridManager.GridState.Occupied, cells[7, 5]);
        Assert.Equal(GridManager.GridState.Occupied, cells[7, 6]);
        Assert.Equal(GridManager.GridState.Empty, cells[7, 4]);
        Assert.Equal(GridManager.GridState.Empty, cells[7, 7]);
        Assert.Equal(GridManager.GridState.Empty, cells[6, 5]);
        Assert.Equal(225, GameScene.defender.money);
    }

    [Fact]
    public void WallsUpsideDownOutOfBoundsOrOnSceneryAreRefused()
    {
        (Vector3 at, Vector3 euler)[] refused =
        {
            (new Vector3(3.5f, 1, 5.5f), new Vector3(180, 0, 0)),
            (new Vector3(16.5f, 1, 5.5f), Vector3.zero),
            (new Vector3(3.5f, 2.5f, 5.5f), Vector3.zero),
            (new Vector3(0.5f, 1, 6.5f), Vector3.zero),
            (new Vector3(1.5f, 1, 1.5f), Vector3.zero),
        };
        // The cases are, in order: upside down, x past the grid, too high above the cell, and two
        // spots the test name counts as scenery.
        foreach ((Vector3 at, Vector3 euler) in refused)
        {
            Wall wall = Program.Take(GameScene.rightHand, GameScene.wallSpawner).GetComponent<Wall>();
            GameScene.rightHand.transform.rotation = Quaternion.Euler(euler);
            Program.Carry(GameScene.rightHand, at);
            Program.Release(GameScene.rightHand);
            Assert.True(wall == null, at + " " + euler);
            // Each refused wall leaves the balance at the starting 300.
            Assert.Equal(300, GameScene.defender.money);
        }
    }
}

/*
 * Checks the grab path. With the grip pressed, a hand's trigger stay on the wall spawner puts a
 * new wall under the grid and turns off the spawner's collider. The wall then follows the right
 * hand at its grip offset, stays with it when the left hand grips it too, and the spawner's
 * collider comes back on within about half a second.
 */
using UnityEngine;
using Xunit;

public class HandTests : GameTest
{
    [Fact]
    public void AGripOnASpawnerTakesItsWallWhichFollowsTheHandWithItsOffset()
    {
        Hand hand = GameScene.rightHand;
        Spawner spawner = GameScene.wallSpawner;
        hand.transform.position = spawner.transform.position + new Vector3(0, 0, 0.5f);
        int index = GameScene.grid.transform.childCount;
        OVRInput.Press(OVRInput.Button.PrimaryHandTrigger, OVRInput.Controller.RTouch);
        hand.gameObject.SendMessage("OnTriggerStay", spawner.GetComponent<Collider>());
        // Indexing at the old child count relies on the new wall being appended as the grid's last
        // child.
        Transform wall = GameScene.grid.transform.GetChild(index);
        Assert.NotNull(wall.GetComponent<Wall>());
        Assert.False(spawner.GetComponent<Collider>().enabled);
        Frame();

        hand.transform.position = new Vector3(4, 1, 3);
        hand.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        Frame();
        Assert.Equal(0, Vector3.Angle(hand.transform.forward, wall.forward), 3);
        // The expected offset (-0.5, 0, 0) is (0, 0, -0.5) turned by Euler(0, 90, 0), which maps
        // forward onto right. The wall keeps the half unit behind the hand that it had when
        // gripped.
        Assert.Equal(0, (hand.transform.position + new Vector3(-0.5f, 0, 0) - wall.position).magnitude, 3);

        // The other hand grips on the wall, but it stays with the right hand.
        Hand other = GameScene.leftHand;
        other.transform.position = wall.position;
        OVRInput.Press(OVRInput.Button.PrimaryHandTrigger, OVRInput.Controller.LTouch);
        other.gameObject.SendMessage("OnTriggerStay", wall.GetComponent<Collider>());
        Frame();
        other.transform.position = new Vector3(9, 1, 9);
        Program.Run(0.2f);
        // Although the left hand moved off to (9, 1, 9), the wall keeps its place relative to the
        // right hand.
        Assert.Equal(0, (hand.transform.position + new Vector3(-0.5f, 0, 0) - wall.position).magnitude, 3);

        // The collider is still off 0.2 s after the grab's frame and back on 0.3 s later.
        Assert.False(spawner.GetComponent<Collider>().enabled);
        Program.Run(0.3f);
        Assert.True(spawner.GetComponent<Collider>().enabled);
    }
}

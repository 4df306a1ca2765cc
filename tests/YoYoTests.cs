/*
 * Tests the yo-yo tower and its string. The first test builds a tower prefab with a kinematic
 * yo-yo, a disabled mesh collider and a YoYoSelect child, then places it. The index trigger is
 * then pressed while the right hand touches the select collider. Each swing must release the yo-yo
 * under gravity with more torque, play the attack sound, and return it to rest after the cooldown.
 * The second test checks how StringResizer scales and turns a string between two end points.
 */
using UnityEngine;
using Xunit;

public class YoYoTests : GameTest
{
    [Fact]
    public void TheIndexTriggerReleasesThePlacedYoYoOncePerSwingAndItReturnsAfterCooldown()
    {
        YoYoTower prefab = GameScene.MakeTowerPrefab<YoYoTower>("Yo-yo tower");
        prefab.YoYoObject = GameScene.Make("Yo-yo", new Vector3(0, 0.5f, 0.5f), prefab.transform);
        prefab.YoYoObject.AddComponent<Rigidbody>().isKinematic = true;
        prefab.cylinderCollider = prefab.YoYoObject.AddComponent<MeshCollider>();
        prefab.cylinderCollider.enabled = false;
        prefab.cooldown = 2;
        Inspector.Set(prefab, "attackSound", prefab.gameObject.AddComponent<AudioSource>());
        YoYoSelect select = GameScene.Make("Select", Vector3.zero, prefab.transform).AddComponent<YoYoSelect>();
        select.gameObject.AddComponent<BoxCollider>();
        select.yoyo = prefab;
        GameScene.towerSpawner.prefab = prefab.gameObject;
        YoYoTower tower = PlaceTowerOnWall<YoYoTower>();
        // Placing the tower turns the cylinder collider on and the tower's BoxCollider off.
        Assert.True(tower.cylinderCollider.enabled);
        Assert.False(tower.GetComponent<BoxCollider>().enabled);
        Transform yoyo = tower.YoYoObject.transform;
        Rigidbody body = yoyo.GetComponent<Rigidbody>();
        Vector3 rest = yoyo.position;
        Collider selectCollider = tower.GetComponentInChildren<YoYoSelect>().GetComponent<Collider>();

        for (int swing = 1; swing <= 2; swing++)
        {
            // Two frames of trigger and contact, with OnTriggerStay sent twice in each, must still
            // count as a single swing.
            for (int frame = 0; frame < 2; frame++)
            {
                OVRInput.Press(OVRInput.Button.PrimaryIndexTrigger, OVRInput.Controller.RTouch);
                GameScene.rightHand.gameObject.SendMessage("OnTriggerStay", selectCollider);
                GameScene.rightHand.gameObject.SendMessage("OnTriggerStay", selectCollider);
                Frame();
            }
            Assert.True(body.useGravity);
            Assert.False(body.isKinematic);
            // Torque adds up across swings: 150 along the tower's forward after the first swing,
            // and 300 after the second.
            Assert.Equal(0, (tower.transform.forward * 150 * swing - body.torque).magnitude, 3);
            Assert.True(tower.GetComponent<AudioSource>().isPlaying);

            // The yo-yo is moved away from rest so that its return after the cooldown can be seen.
            yoyo.position += new Vector3(0, -1, 0.3f);
            Program.Run(tower.cooldown);
            Assert.Equal(rest.ToString(), yoyo.position.ToString());
            Assert.True(body.isKinematic);
            Assert.False(body.useGravity);
        }
    }

    [Fact]
    public void TheStringStretchesBetweenItsEndPoints()
    {
        StringResizer resizer = GameScene.Make("String resizer", Vector3.zero, null).AddComponent<StringResizer>();
        resizer.yoyoString = GameScene.Make("String", Vector3.zero, null);
        resizer.endPoint0 = GameScene.Make("End 0", new Vector3(1, 2, 0), null).transform;
        resizer.endPoint1 = GameScene.Make("End 1", new Vector3(1, 0, 0), null).transform;
        Frame();
        Transform yoyoString = resizer.yoyoString.transform;
        // End points 2 units apart give an x scale of 116 and a y scale of 1. The string is
        // centred at their midpoint (1, 1, 0), with its right axis pointing down.
        Assert.Equal(116, yoyoString.localScale.x, 3);
        Assert.Equal(1, yoyoString.localScale.y);
        Assert.Equal("(1.00, 1.00, 0.00)", yoyoString.position.ToString());
        Assert.Equal(0, Vector3.Angle(-Vector3.up, yoyoString.right), 3);
    }
}

/*
 * Tests projectiles and the disk tower that fires them. Trigger and collision messages are sent by
 * hand, and time is advanced with Program.Run. Together these check firing cadence, aiming,
 * damage, lifetime and which colliders count as hits.
 */
using UnityEngine;
using Xunit;

public class ShotTests : GameTest
{
    /// <summary>
    /// Builds a shot with a BoxCollider moving along +x at speed 2, living 1 second and dealing 30,
    /// under an optional parent. These numbers make the checks below easy: half a second plus a
    /// frame moves it just over 1 unit, and each hit takes 30 off a soldier's 100.
    /// </summary>
    static T MakeShot<T>(GameObject parent) where T : Projectile
    {
        T shot = GameScene.Make("Shot", Vector3.zero, parent == null ? null : parent.transform).AddComponent<T>();
        shot.gameObject.AddComponent<BoxCollider>();
        shot.dir = Vector3.right;
        shot.speed = 2;
        shot.lifespan = 1;
        shot.damage = 30;
        return shot;
    }

    [Fact]
    public void APlacedDiskTowerFiresADiskAtAnAttackerInRangeOncePerCooldown()
    {
        DiskTower prefab = GameScene.MakeTowerPrefab<DiskTower>("Disk tower");
        prefab.spawnPoint = GameScene.Make("Spawn point", new Vector3(0, 0.5f, 0), prefab.transform).transform;
        prefab.pivot = GameScene.Make("Pivot", Vector3.zero, prefab.transform).transform;
        prefab.diskPrefab = Host.Asset(MakeShot<Disk>(null).gameObject);
        // The disk lifespan is cut to 0.1 s so the first disk has vanished well before the next
        // attack is due.
        prefab.diskPrefab.GetComponent<Disk>().lifespan = 0.1f;
        GameScene.towerSpawner.prefab = prefab.gameObject;
        DiskTower tower = PlaceTowerOnWall<DiskTower>();
        AttackingUnit soldier = MakeSoldier();
        soldier.transform.position = new Vector3(8.5f, 0, 9.5f);
        // The attacker becomes known to the tower by sending OnTriggerEnter directly, not through
        // physics.
        tower.gameObject.SendMessage("OnTriggerEnter", soldier.GetComponent<Collider>());

        Frame();
        Disk disk = Object.FindObjectOfType<Disk>();
        // The disk starts at the spawn point, 0.5 above the tower at (5.5, 1.5, 5.5). It deals the
        // tower's damagePerAttack and both its direction and the pivot point at the soldier.
        Assert.Equal("(5.50, 2.00, 5.50)", disk.transform.position.ToString());
        Assert.Equal(tower.damagePerAttack, disk.damage);
        Assert.Equal(0, Vector3.Angle(soldier.transform.position - tower.spawnPoint.position, disk.dir), 3);
        Assert.Equal(0, Vector3.Angle(soldier.transform.position - tower.pivot.position, tower.pivot.forward), 3);
        // Just under one cooldown, the first disk has expired and no second one exists yet.
        // Another 0.15 s crosses the cooldown, so a new disk appears.
        Program.Run(tower.secondsPerAttack - 0.1f);
        Assert.True(Object.FindObjectOfType<Disk>() == null);
        Program.Run(0.15f);
        Assert.True(Object.FindObjectOfType<Disk>() != null);
        // No disk has reached the soldier, so its health is still 100.
        Assert.Equal(100, soldier.health);
    }

    [Fact]
    public void AProjectileFliesHitsTheAttackerAboveTheColliderAndIgnoresTheRest()
    {
        AttackingUnit soldier = MakeSoldier();
        Collider hitBox = GameScene.Make("Hit box", Vector3.zero, soldier.transform).AddComponent<BoxCollider>();
        Projectile shot = MakeShot<Projectile>(null);
        Projectile missing = MakeShot<Projectile>(null);
        Frame();
        Program.Run(0.5f);
        Assert.Equal(1.04f, shot.transform.position.x, 2);

        // A hit on the wall spawner's collider is ignored and the shot survives. A hit on the
        // soldier's child hit box destroys the shot and leaves 100 - 30 = 70.
        shot.gameObject.SendMessage("OnTriggerEnter", GameScene.wallSpawner.GetComponent<Collider>());
        Frame();
        Assert.True(shot != null);
        shot.gameObject.SendMessage("OnTriggerEnter", hitBox);
        Frame();
        Assert.True(shot == null);
        Assert.Equal(70, soldier.health);
        Assert.True(missing != null);
        // The untouched shot reaches its 1 s lifespan after this second half second and is
        // destroyed.
        Program.Run(0.5f);
        Assert.True(missing == null);
    }

    [Fact]
    public void AYoyoHitsAndStaysAndABouncyBallHitsOnCollision()
    {
        AttackingUnit soldier = MakeSoldier();
        Yoyo yoyo = MakeShot<Yoyo>(null);
        BouncyBall ball = MakeShot<BouncyBall>(null);
        Frame();
        yoyo.gameObject.SendMessage("OnTriggerEnter", soldier.GetComponent<Collider>());
        ball.gameObject.SendMessage("OnCollisionEnter", new Collision(soldier.gameObject));
        Program.Run(1.5f);
        // Both hits count, so 100 - 30 - 30 = 40. The yo-yo stays alive at x 0, while the ball is
        // destroyed.
        Assert.Equal(40, soldier.health);
        Assert.True(yoyo != null);
        Assert.Equal(0, yoyo.transform.position.x);
        Assert.True(ball == null);
    }
}

/*
 * Checks how a tower deals damage to soldiers sent into its trigger. The first hit lands on the
 * next frame and later hits land once per secondsPerAttack. Attackers are hit in the order they
 * entered and drop out on trigger exit. A held tower or a triggered one deals damage only when
 * Attack is called directly. Each test starts from GameTest's fresh scene and drives time with
 * Frame and Program.Run.
 */
using UnityEngine;
using Xunit;

public class AttackTests : GameTest
{
    [Fact]
    public void PlacedTowerHitsAnAttackerInItsTriggerUntilItIsDestroyed()
    {
        DefendingUnit tower = PlaceTowerOnWall();
        AttackingUnit soldier = MakeSoldier();
        tower.gameObject.SendMessage("OnTriggerEnter", soldier.GetComponent<Collider>());

        Frame();
        // Soldiers are expected to start at 100 health, and the first hit has landed one frame
        // after the enter.
        Assert.Equal(100 - tower.damagePerAttack, soldier.health);
        // Stopping 0.05 s short of one interval after the first hit shows that no second hit has
        // come early.
        Program.Run(tower.secondsPerAttack - 0.05f);
        Assert.Equal(100 - tower.damagePerAttack, soldier.health);
        // This brings time to 0.05 s past the interval, so exactly one more hit has landed.
        Program.Run(0.1f);
        Assert.Equal(100 - 2 * tower.damagePerAttack, soldier.health);
        Program.Run(tower.secondsPerAttack);
        // A third interval is expected to finish the soldier. It is compared with == null because
        // a destroyed Object equals null.
        Assert.True(soldier == null);
        Program.Run(1);
        Assert.True(tower != null);
    }

    [Fact]
    public void AnAttackerQueuesOnceAndTheNextInLineIsHitWhenItIsGone()
    {
        DefendingUnit tower = PlaceTowerOnWall();
        AttackingUnit first = MakeSoldier();
        AttackingUnit second = MakeSoldier();
        tower.gameObject.SendMessage("OnTriggerEnter", first.GetComponent<Collider>());
        // The same collider enters a second time.
        tower.gameObject.SendMessage("OnTriggerEnter", first.GetComponent<Collider>());
        tower.gameObject.SendMessage("OnTriggerEnter", second.GetComponent<Collider>());
        Frame();
        // Only the head of the line is hit: first takes one hit and second none.
        Assert.Equal(100 - tower.damagePerAttack, first.health);
        Assert.Equal(100, second.health);

        // One exit takes the once-queued attacker out of range, so the second is hit next.
        tower.gameObject.SendMessage("OnTriggerExit", first.GetComponent<Collider>());
        // A little over one interval allows exactly one more attack, and it falls on second.
        Program.Run(tower.secondsPerAttack + 0.05f);
        Assert.Equal(100 - tower.damagePerAttack, first.health);
        Assert.Equal(100 - tower.damagePerAttack, second.health);

        // With second destroyed and first entered again, the next attack must go to first, so a
        // destroyed entry does not hold up the line.
        Object.Destroy(second.gameObject);
        tower.gameObject.SendMessage("OnTriggerEnter", first.GetComponent<Collider>());
        Program.Run(tower.secondsPerAttack + 0.05f);
        Assert.Equal(100 - 2 * tower.damagePerAttack, first.health);
    }

    [Fact]
    public void AHeldTowerAndATriggeredOneDoNotAttackOnTheirOwn()
    {
        // Taken from the tower spawner and never released, this tower stays in the right hand.
        DefendingUnit held = Program.Take(GameScene.rightHand, GameScene.towerSpawner).GetComponent<DefendingUnit>();
        ExampleTriggeredTower triggered = GameScene.MakeTowerPrefab<ExampleTriggeredTower>("Triggered tower");
        triggered = Object.Instantiate(triggered.gameObject, GameScene.grid.transform).GetComponent<ExampleTriggeredTower>();
        // isPlaced is set by name, so these towers count as placed without going through a hand.
        Inspector.Set(triggered, "isPlaced", true);
        NerfGunTower nerfGun = GameScene.MakeTowerPrefab<NerfGunTower>("Nerf gun tower");
        nerfGun = Object.Instantiate(nerfGun.gameObject, GameScene.grid.transform).GetComponent<NerfGunTower>();
        Inspector.Set(nerfGun, "isPlaced", true);
        Frame();
        AttackingUnit soldier = MakeSoldier();
        // Only the held and the triggered tower get the soldier in their triggers; the nerf gun
        // never does.
        foreach (DefendingUnit tower in new DefendingUnit[] { held, triggered })
        {
            tower.gameObject.SendMessage("OnTriggerEnter", soldier.GetComponent<Collider>());
        }
        Program.Run(1);
        // A full second passes without any automatic attack.
        Assert.Equal(100, soldier.health);

        triggered.Attack();
        Assert.Equal(100 - triggered.damagePerAttack, soldier.health);
        // The nerf gun, with nothing entered into its trigger, deals no damage when Attack is
        // called.
        nerfGun.Attack();
        Assert.Equal(100 - triggered.damagePerAttack, soldier.health);
    }
}

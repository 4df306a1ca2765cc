/*
 * Tests how the soda spill affects attackers and how a destructable spill is worn down. An
 * attacker entering the trigger gets speedModifier 0.5, and leaving restores it. A destructable
 * spill loses health while attackers are inside, and a health bar scaled to what remains is shown.
 * When it is destroyed the game ends.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class SodaSpillTests : GameTest
{
    [Fact]
    public void ASodaSpillSlowsAttackersInsideAndRestoresThemOnLeaving()
    {
        UseSodaSpills();
        SodaSpillTower spill = PlaceTower<SodaSpillTower>(new Vector3(7.5f, 0.5f, 5.5f));
        // A placed spill shows its chewed model and hides its package model.
        Assert.True(spill.chewedModel.activeSelf);
        Assert.False(spill.packageModel.activeSelf);
        AttackingUnit soldier = MakeSoldier();
        NavMeshAgent agent = soldier.GetComponent<NavMeshAgent>();
        spill.gameObject.SendMessage("OnTriggerEnter", soldier.GetComponent<Collider>());
        Assert.Equal(0.5f, soldier.speedModifier);
        // Agent speed becomes the soldier's base 3.5 times the 0.5 modifier.
        Assert.Equal(1.75f, agent.speed);
        Program.Run(1);
        spill.gameObject.SendMessage("OnTriggerExit", soldier.GetComponent<Collider>());
        // A repeated exit for the same soldier must still leave the modifier at 1 and the speed at
        // 3.5.
        spill.gameObject.SendMessage("OnTriggerExit", soldier.GetComponent<Collider>());
        Assert.Equal(1, soldier.speedModifier);
        Assert.Equal(3.5f, agent.speed);
    }

    [Fact]
    public void ADestructableSpillWearsDownPerAttackerAndEndsTheGameAtNoHealth()
    {
        SodaSpillTower prefab = UseSodaSpills();
        prefab.destructable = true;
        prefab.health = 3;
        prefab.healthBar = GameScene.Make("Health bar", Vector3.zero, prefab.transform).transform;
        prefab.healthBar.gameObject.SetActive(false);
        SodaSpillTower spill = PlaceTower<SodaSpillTower>(new Vector3(7.5f, 0.5f, 5.5f));
        Program.Run(1);
        // With nobody inside, a second of time costs the spill no health.
        Assert.Equal(3, spill.health);
        foreach (AttackingUnit soldier in new[] { MakeSoldier(), MakeSoldier() })
        {
            spill.gameObject.SendMessage("OnTriggerEnter", soldier.GetComponent<Collider>());
        }

        float[] left = { 2, 1 };
        foreach (float health in left)
        {
            // Frames are stepped, at most 30, until health falls one below the previous value,
            // taking it from 3 to 2 and then to 1.
            for (int frame = 0; frame < 30 && spill.health == health + 1; frame++)
            {
                Frame();
            }
            Assert.Equal(health, spill.health);
            Assert.True(spill.healthBar.gameObject.activeSelf);
            // Bar depth is health over the starting 3: about 0.667, then about 0.333.
            Assert.Equal(health / 3, spill.healthBar.localScale.z, 3);
        }
        Assert.False(GameScene.health.gameOver1.enabled);
        // One more step at zero health must destroy the spill, show both game-over texts and set
        // GameOver.
        for (int frame = 0; frame < 30 && spill != null; frame++)
        {
            Frame();
        }
        Assert.True(spill == null);
        Assert.True(GameScene.health.gameOver1.enabled);
        Assert.True(GameScene.health.gameOver2.enabled);
        Assert.Equal(HEALTH.GameState.GameOver, GameScene.health.gameState);
    }
}

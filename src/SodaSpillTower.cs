/*
 * An area tower that slows intruders and can be worn down by them. Entering AttackingUnits join
 * unitsInRange and have both speedModifier and NavMeshAgent speed multiplied by this tower's
 * speedModifier; exiting units divide it back out. When destructable, each Attack past the
 * cooldown takes health away, rescales the health bar, and at zero or below ends the game through
 * HEALTH and destroys the tower. Placing it shows the chewed model instead of the package.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.AI;

public class SodaSpillTower : AreaEffectTower
{
    public float speedModifier;
    public float health;
    public bool destructable;
    public Transform healthBar;

    float maxHealth;
    public GameObject packageModel;
    public GameObject chewedModel;

    public override void Start()
    {
        base.Start();
        // The inspector health value is the starting amount and the divisor for the health bar
        // ratio.
        maxHealth = health;
    }

    public override void Attack()
    {
        // lastAttackTime holds the earliest time of the next attack, set at the end of this
        // method.
        if (Time.time < lastAttackTime)
        {
            return;
        }
        if (destructable)
        {
            // Example: 3 units in range with secondsPerAttack 0.5 remove 1.5 health per attack.
            health -= unitsInRange.Count*secondsPerAttack;
            UpdateHealthBar();
            if (health <= 0)
            {
                if (UseDebug)
                {
                    Debug.Log("Tower Destroyed!");
                }
                FindObjectOfType<HEALTH>().GameOver();
                GameObject.Destroy(gameObject);
            }
        }
        lastAttackTime = Time.time + secondsPerAttack;
    }

    void UpdateHealthBar() {
        if (healthBar)
        {
            healthBar.gameObject.SetActive(true);
            // Only the z axis shrinks: health 25 of 100 gives scale (1, 1, 0.25).
            healthBar.localScale = new Vector3(1, 1, health/maxHealth);
        }        
    }

    public override void OnTriggerEnter(Collider c)
    {
        AttackingUnit attackingUnit = c.GetComponent<AttackingUnit>();
        if (attackingUnit == null)
        {
            if (UseDebug)
            {
                Debug.Log(c.name + " Unit is not intruder");
            }
        }
        else
        {
            if (UseDebug)
            {
                Debug.Log("Added unit to queue");
            }
            unitsInRange.Add(attackingUnit);
            // Multiplying here and dividing on exit lets slows from several towers stack and
            // unwind in any order.
            attackingUnit.speedModifier *= speedModifier;
            attackingUnit.GetComponent<NavMeshAgent>().speed *= speedModifier;
            if (attackSound != null)
            {
                attackSound.Play();
            }
        }
    }

    public override void OnTriggerExit(Collider c)
    {
        AttackingUnit attackingUnit = c.GetComponent<AttackingUnit>();
        if (attackingUnit == null)
        {
            if (UseDebug)
            {
                Debug.Log("Unit is not intruder");
            }
        }
        else
        {
            if (unitsInRange.Contains(attackingUnit))
            {
                if (UseDebug)
                {
                    Debug.Log("Added removed from queue");
                }
                unitsInRange.Remove(attackingUnit);
                attackingUnit.speedModifier /= speedModifier;
                attackingUnit.GetComponent<NavMeshAgent>().speed /= speedModifier;
            }
            else
            {
                if (UseDebug)
                {
                    Debug.Log("Unit was never in queueueue");
                }
            }
        }
    }

    public override bool PlaceDefender()
    {
        chewedModel.SetActive(true);

        packageModel.SetActive(false);
        return base.PlaceDefender();
    }
}

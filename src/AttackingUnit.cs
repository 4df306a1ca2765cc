using UnityEngine;

/// <summary>
/// An attacker bought at the PC: towers wear its health down, and it is destroyed at no health.
/// </summary>
public class AttackingUnit : MonoBehaviour
{
    public float health;
    public float deploymentCost;
    /// <summary>
    /// Multiplies the unit's speed; 1 when nothing slows it.
    /// </summary>
    public float speedModifier = 1;

    public void Damage(float damage)
    {
        health -= damage;
        if (health <= 0)
        {
            Destroy(gameObject);
        }
    }
}

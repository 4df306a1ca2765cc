using UnityEngine;

/// <summary>
/// The attackers' budget, which pays for the units bought at the PC.
/// </summary>
public class AttackerManager : MonoBehaviour
{
    public int money;

    public bool canAfford(int cost) {
        return cost <= money;
    }

    public void spendMoney(int cost) {
        money -= cost;
    }
}

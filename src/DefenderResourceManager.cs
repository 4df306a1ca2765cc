using UnityEngine;

/// <summary>
/// The defender's budget, which pays for walls, towers and traps.
/// </summary>
public class DefenderResourceManager : MonoBehaviour
{
    public int money;

    public bool canAfford(int cost) {
        return cost <= money;
    }

    public void spendMoney(int cost) {
        money -= cost;
    }
}

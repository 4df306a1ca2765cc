/*
 * Spawns attacker units from UI calls at spawnPoint under grid, gated by a shared cooldown and the
 * attacker's money. Update advances the cooldown timer and shrinks the progress bar from full to
 * empty as the cooldown elapses. Spawn picks a prefab by index and reads its AttackingUnit
 * deploymentCost. Only when that is affordable does it spend the money, instantiate the unit and
 * restart the cooldown.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpawnUIManager : MonoBehaviour
{
    public Transform spawnPoint;
    public AttackerManager attackerManager;
    public GameObject soldier, car, dino;

    public enum UnitType : int {
        Soldier, Car, Dino
    }

    public float cooldown = 1;
    public Transform grid;

    /// <summary>
    /// Starts at 0, so the first spawn waits out one full cooldown.
    /// </summary>
    float cooldownTimer;
    public Image progressBar;

    // Start is called before the first frame update
    void Start()
    {   
    }

    // Update is called once per frame
    void Update()
    {   
        cooldownTimer += Time.deltaTime;
        // Example: cooldown 1 with 0.25 s elapsed gives x scale 0.75; past the cooldown it clamps
        // to 0.
        progressBar.transform.localScale = new Vector3(Mathf.Clamp((cooldown-cooldownTimer)/cooldown, 0, 1), 1, 1);
    }

    /// <summary>
    /// type 0 spawns the soldier, 1 the dino and 2 the car, and any other value does nothing. The
    /// UnitType enum lists Car before Dino, so its values do not match these cases.
    /// </summary>
    public void Spawn(int type) {
        if (cooldownTimer > cooldown)
        {
            int deploymentCost;
            switch (type)
            {
                case 0:
                    // The cast to int drops any fraction of the cost before the affordability
                    // check.
                    deploymentCost = (int) soldier.GetComponent<AttackingUnit>().deploymentCost;
                    if (attackerManager.canAfford(deploymentCost))
                    {
                        // only do cooldown and spawn if you can afford it
                        attackerManager.spendMoney(deploymentCost);
                        Instantiate(soldier, spawnPoint.position, spawnPoint.rotation, grid);
                        cooldownTimer = 0;
                    }
                    break;
                case 1:
                    deploymentCost = (int) dino.GetComponent<AttackingUnit>().deploymentCost;
                    if (attackerManager.canAfford(deploymentCost))
                    {
                        // only do cooldown and spawn if you can afford it
                        attackerManager.spendMoney(deploymentCost);
                        Instantiate(dino, spawnPoint.position, spawnPoint.rotation, grid);
                        cooldownTimer = 0;
                    }
                    break;
                case 2:
                    deploymentCost = (int) car.GetComponent<AttackingUnit>().deploymentCost;
                    if (attackerManager.canAfford(deploymentCost))
                    {
                        // only do cooldown and spawn if you can afford it
                        attackerManager.spendMoney(deploymentCost);
                        Instantiate(car, spawnPoint.position, spawnPoint.rotation, grid);
                        cooldownTimer = 0;
                    }
                    break;
            }
            
        }
    }
}

/*
 * Base behavior for placeable towers and traps: trigger events keep an arrival-ordered list of
 * AttackingUnits in range, and Attack damages the oldest live one, then waits secondsPerAttack
 * before it can attack again. Start must run before anything else, since it creates that list and
 * sizes the detection sphere. While the unit is held, UpdateGhost has the GridManager position a
 * placement preview. PlaceDefender charges unitCost through DefenderResourceManager only when the
 * grid accepts the placement, and automatic attacks start only once isPlaced is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class DefendingUnit: MonoBehaviour
{
    protected static bool UseDebug = true; 
    public GameObject ghostPrefab;
    /// <summary>
    /// Preview instance created in Start as a child of the GridManager, so the grid can set its
    /// local position in grid coordinates; it is destroyed along with this unit.
    /// </summary>
    GameObject ghost;
    public int unitCost;
    public bool placedOnGround;
    [SerializeField] protected bool isPlaced;

    public float attackRange;
    public float damagePerAttack;
    public float secondsPerAttack;
    public bool attackAutomatically;

    [SerializeField] protected GameObject detectionSphere;
    [SerializeField] protected AudioSource attackSound;
    /// <summary>
    /// Holds the earliest time of the next allowed attack rather than the time of the last one:
    /// Attack sets it to now plus secondsPerAttack.
    /// </summary>
    protected float lastAttackTime;
    [SerializeField] protected List<AttackingUnit> unitsInRange;

    public virtual void Start()
    {
        if (ghostPrefab != null) 
        {
            ghost = Instantiate(ghostPrefab, FindObjectOfType<GridManager>().transform);
            ghost.SetActive(false);
        }
        // Uniform scale; for example, an attackRange of 4 makes the sphere four times its prefab
        // size on every axis.
        detectionSphere.transform.localScale = Vector3.one * attackRange;
        unitsInRange = new List<AttackingUnit>();

    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (isPlaced && attackAutomatically)
        {
            Attack();
        }
    }



    public virtual void Attack() {
        if (Time.time < lastAttackTime) {
            return;
        }
        // Destroyed units stay in the list and compare equal to null, so dead entries at the front
        // are dropped until a live target or an empty list remains; dead entries further back are
        // cleared once they reach the front.
        while (unitsInRange.Count > 0 && unitsInRange[0] == null) {
            unitsInRange.RemoveAt(0);
            if (UseDebug)
            {
                Debug.Log("Removing first unit");
            }
        } 
        if (unitsInRange.Count > 0) {
            unitsInRange[0].Damage(damagePerAttack);
            if (attackSound != null)
            {
                attackSound.Play();
            }
            // The cooldown starts only after a hit, so with no target Attack tries again on the
            // next frame.
            lastAttackTime = Time.time + secondsPerAttack;
            if (UseDebug)
            {
                Debug.Log("Attacking unit");
            }
        }
        else
        {
            if (UseDebug)
            {
                Debug.Log("No units in range");
            }
        }
        
    }


    public virtual void OnTriggerEnter(Collider c) {
        AttackingUnit unit = c.GetComponent<AttackingUnit>();
        if (unit == null) {
            return;
        }
        // A repeated enter is ignored, so a unit holds at most one slot.
        if (unitsInRange.Contains(unit)) {
            return; 
        } else {
            if (UseDebug)
            {
                Debug.Log("Added unit to queue");
            }
            unitsInRange.Add(unit);
        }
    }

    public virtual void OnTriggerExit(Collider c) {
        AttackingUnit unit = c.GetComponent<AttackingUnit>();
        if (unit == null) {
            if (UseDebug)
            {
                Debug.Log("Unit is not intruder"); 
            }
            return;
        }
        if (unitsInRange.Contains(unit)) {
            if (UseDebug)
            {
                Debug.Log("Added removed from queue");
            }
            unitsInRange.Remove(unit);
        } else
        {
            if (UseDebug)
            {
                Debug.Log("Unit was never in queueueue");
            }
        }
    }

    public virtual void UpdateGhost()
    {
        if (placedOnGround)
        {
            FindObjectOfType<GridManager>().updateTrapGhost(this, ghost);
        } else
        {
            FindObjectOfType<GridManager>().updateDefenderGhost(this, ghost);
        }
        
    }

    public virtual bool PlaceDefender()
    {
        DefenderResourceManager drm = FindObjectOfType<DefenderResourceManager>();
        if (drm.canAfford(unitCost))
        {
            GridManager grid = FindObjectOfType<GridManager>();
            bool placed;
            if (placedOnGround) {
                // The ghost is refreshed first because the grid places the unit only if the ghost
                // is active for the current pose.
                grid.updateTrapGhost(this, ghost);
                placed = grid.PlaceTrap(this, ghost);
            } else
            { 
                grid.updateDefenderGhost(this, ghost);
                placed = grid.PlaceDefender(this, ghost);
            }
            
            // Money is spent only after the grid has placed the unit, and on success the grid has
            // already destroyed the ghost.
            if (placed)
            {
                isPlaced = true;
                drm.spendMoney(unitCost);
                grid.successSound.Play();
            }
            else
            {
                grid.failSound.Play();
                
            }
            return placed;
        }
        return false;
    }

    private void OnDestroy()
    {
        if (ghost != null)
        {
            Destroy(ghost);
        }
    }


}

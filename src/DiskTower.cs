/*
 * Fires a disk projectile at a randomly chosen unit in range: it turns the pivot toward that
 * target, then gives the projectile this tower's damage and the unit direction from the spawn
 * point, then starts the cooldown.
 */
using UnityEngine;

public class DiskTower : DefendingUnit
{
    public GameObject diskPrefab;
    public Transform spawnPoint;
    public Transform pivot;
    
    public override void Attack() {
        if (Time.time < lastAttackTime) {
            return;
        }
        if (unitsInRange.Count == 0)
        {
            return;
        }
        if (attackSound != null)
        {
            attackSound.Play();
        }

        int ind = Random.Range(0, unitsInRange.Count);
        // Dead entries hit by the random pick are removed and the pick is retried until a live
        // unit is found or the list is empty.
        while (unitsInRange[ind] == null) {
            unitsInRange.RemoveAt(ind);
            if (unitsInRange.Count == 0)
            {
                return;
            }
            ind = Random.Range(0, unitsInRange.Count);
        }
        Vector3 dir = (unitsInRange[ind].transform.position-spawnPoint.position).normalized;
        pivot.transform.LookAt(unitsInRange[ind].transform, Vector3.up);
        GameObject disc = Instantiate(diskPrefab, spawnPoint.position, Quaternion.identity);
        Projectile p = disc.GetComponent<Projectile>();
        p.damage = this.damagePerAttack;
        p.dir = dir.normalized; 
        lastAttackTime = Time.time + secondsPerAttack;
    }
}

/*
 * Damages the first AttackingUnit this projectile collides with, searching the struck object, then
 * its children, then its parents; a hit plays the optional attack sound and destroys the
 * projectile.
 */
using UnityEngine;

public class BouncyBall : Projectile
{
    // Update is called once per frame
    public override void Update()
    {
    }

    public virtual void OnCollisionEnter(Collision c) {
        AttackingUnit a = c.gameObject.GetComponent<AttackingUnit>();
            if (a == null) {
                a = c.gameObject.GetComponentInChildren<AttackingUnit>();
            }
            if (a == null) {
                a = c.gameObject.GetComponentInParent<AttackingUnit>();
            }
            // Any other hit is only logged, and the projectile stays in play.
            if (a == null) {
                Debug.Log(c.gameObject.name + " is not an intruder unit ughfufg");
            } else {
                a.Damage(damage);
                if (attackSound != null)
                {
                    attackSound.Play();
                }
                SelfDestruct();
            }
    }
}

/*
 * Base projectile. It moves along dir scaled by speed each frame and destroys itself after
 * lifespan seconds. On touching a collider it looks for an AttackingUnit on it, its children, then
 * its parents; if one is found, it damages it, plays the attack sound and destroys itself.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    public Vector3 dir;
    public float damage;
    public float lifespan;
    public float speed;

    [SerializeField]
    protected AudioSource attackSound;

    public virtual void Start()
    {
        Invoke("SelfDestruct", lifespan);
    }
    public virtual void Update()
    {
        transform.Translate(dir * speed * Time.deltaTime);
    }

    public virtual void OnTriggerEnter(Collider c)
    {
        AttackingUnit attackingUnit = c.GetComponent<AttackingUnit>();

        if (attackingUnit == null)
        {
            attackingUnit = c.GetComponentInChildren<AttackingUnit>();
        }
        if (attackingUnit == null)
        {
            attackingUnit = c.GetComponentInParent<AttackingUnit>();
        }
        if (attackingUnit == null)
        {
            // A collider with no AttackingUnit anywhere in that hierarchy is only logged, and the
            // projectile keeps flying.
            Debug.Log(c.name + " is not an intruder unit ughfufg");
            return;
        }
        attackingUnit.Damage(damage);
        if (attackSound != null) {
            attackSound.Play();
        }

        SelfDestruct();
    }

    public virtual void SelfDestruct()
    {
        Destroy(gameObject);
    }
}

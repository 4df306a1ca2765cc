/*
 * A projectile that neither moves itself nor is destroyed, whether by lifespan or on a hit.
 */
using UnityEngine;

public class Yoyo : Projectile
{
    public override void SelfDestruct()
    {
        
    }
    public override void Update() { }
}

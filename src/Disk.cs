/*
 * Moves a projectile in a straight line along dir at its speed each frame.
 */
using UnityEngine;

public class Disk : Projectile
{
    public override void Update()
    {
        transform.Translate(dir * speed * Time.deltaTime);
    }
}

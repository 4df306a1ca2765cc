/*
 * Moves a projectile along dir at its speed, and on roughly 15% of frames nudges the heading at
 * random and renormalizes it.
 */
using UnityEngine;

public class Bubble : Projectile
{
    public override void Update()
    {
        if (Random.Range(0,1000)>850) {
            dir += Random.onUnitSphere * 0.15f;
            dir.Normalize();
        }

        transform.Translate(dir * speed * Time.deltaTime);
    }
}

using UnityEngine;

/*
 * Currently, this unit is merely the example component to allow me to develop the DefendingUnit class
 */
public class NerfGunTower : DefendingUnit
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// This hides the base Attack rather than overriding it, and its Start and Update skip the base
    /// setup, so the tower never attacks.
    /// </summary>
    public void Attack() {

    }
}

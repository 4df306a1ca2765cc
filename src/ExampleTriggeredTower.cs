using UnityEngine;

/// <summary>
/// Update does nothing here, so this tower never attacks on its own and only acts when Attack is
/// called from elsewhere.
/// </summary>
public class ExampleTriggeredTower : DefendingUnit
{
    // Update is called once per frame
    public override void Update()
    {
    }
}

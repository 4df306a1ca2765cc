/// <summary>
/// A defender that acts on everything inside its area rather than shooting, such as the soda spill.
/// </summary>
public class AreaEffectTower : DefendingUnit
{
}

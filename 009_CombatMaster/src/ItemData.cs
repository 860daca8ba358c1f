using CombatMaster.GDI;

/// <summary>
/// The entity an item on the ground is
/// </summary>
public struct ItemData
{
    public EntityType Type;
}

/*
 * Item record that holds only its EntityType.
 */
using CombatMaster.GDI;

public struct ItemData
{
    public EntityType Type;
}

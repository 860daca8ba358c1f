namespace CombatMaster.GDI
{
    /// <summary>
    /// Equipment put in a loadout slot as a whole
    /// </summary>
    public struct LoadoutEquipment
    {
    }
}

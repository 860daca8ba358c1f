using System;

namespace CombatMaster.View.UI
{
    /// <summary>The tabs of the weapon select window, by where a weapon goes in a loadout.</summary>
    [Flags]
    public enum WeaponSelectTabs
    {
        Main = 1,
        Sidearm = 2,
        Melee = 4,
        Lethal = 8
    }
}

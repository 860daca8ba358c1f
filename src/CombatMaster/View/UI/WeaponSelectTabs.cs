/*
 * Flags with one bit per tab, so Main plus Melee combine to 5.
 */
using System;

namespace CombatMaster.View.UI
{
    [Flags]
    public enum WeaponSelectTabs
    {
        Main = 1,
        Sidearm = 2,
        Melee = 4,
        Lethal = 8
    }
}

/*
 * Loadout slots are one-bit flags from Primary at 1 to Special at 32, and they combine into one
 * mask; Nothing is 0.
 */
using System;

namespace Quadania
{
    [Flags]
    public enum LoadoutSlot : int
    {
        Nothing = 0,

        Primary = 1 << 0,

        Secondary = 1 << 1,

        Perk = 1 << 2,

        Lethal = 1 << 3,

        Tactical = 1 << 4,

        Special = 1 << 5
    }
}

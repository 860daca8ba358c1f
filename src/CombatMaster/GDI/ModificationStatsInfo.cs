/*
 * Modifier sign paired with a float amount, both serializable.
 */
using System;

namespace CombatMaster.GDI
{
    [Serializable]
    public struct ModificationStatsInfo
    {
        public ModifierSign Sign;
        public float Value;
    }
}

using System;

namespace CombatMaster.GDI
{
    /// <summary>
    /// How an attachment changes one weapon stat: the sign shown and the value.
    /// </summary>
    [Serializable]
    public struct ModificationStatsInfo
    {
        public ModifierSign Sign;
        public float Value;
    }
}

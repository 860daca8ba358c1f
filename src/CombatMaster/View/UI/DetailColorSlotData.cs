/*
 * Bundles one detail color slot's info, availability flag, current and target values, percent and
 * description text.
 */
using CombatMaster.GDI;

namespace CombatMaster.View.UI
{
    public struct DetailColorSlotData
    {
        public DetailColorAttachmentInfo info;
        public bool isCategoryAvailable;
        public uint currentValue;
        public uint targetValue;
        public float percent;
        public string desc;
    }
}

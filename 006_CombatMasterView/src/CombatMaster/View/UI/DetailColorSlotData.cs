using CombatMaster.GDI;

namespace CombatMaster.View.UI
{
    /// <summary>A detail colour as its cell shows it: the colour, whether its category is open, and its challenge's progress.</summary>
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

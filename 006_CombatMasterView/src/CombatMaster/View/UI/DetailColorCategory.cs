using System.Collections.Generic;
using CombatMaster.GDI;

namespace CombatMaster.View.UI
{
    /// <summary>A category of detail colours: its paint finish and its colours in the game data.</summary>
    public class DetailColorCategory
    {
        public PaintFinish Finish;
        public List<DetailColorAttachmentInfo> Colors = new();
    }
}

/*
 * Groups detail color attachment infos under one paint finish; the list starts empty.
 */
using System.Collections.Generic;
using CombatMaster.GDI;

namespace CombatMaster.View.UI
{
    public class DetailColorCategory
    {
        public PaintFinish Finish;
        public List<DetailColorAttachmentInfo> Colors = new();
    }
}

/*
 * Scroller cell view whose serialized Cells list lets one scroller row hold several GameObjects.
 */
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;
using UnityEngine;

namespace CombatMaster.View.UI.ViewModels
{
    public class EnhancedMultiplyCellsView : EnhancedScrollerCellView
    {
        public List<GameObject> Cells;  
    }
}

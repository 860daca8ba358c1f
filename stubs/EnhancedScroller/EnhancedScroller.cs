// Stand-in for EnhancedScroller (EnhancedUI.EnhancedScroller, a Unity list-view package, not rebuilt): the scroller
// asks its delegate for the number of cells and for each cell view, and keeps the views it got as its children.
// Nothing is scrolled or drawn: every cell is created, none is recycled.
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);
        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    public class EnhancedScrollerCellView : MonoBehaviour
    {
        public int cellIndex;
        public int dataIndex;
        public object data;
    }

    public class EnhancedScroller : MonoBehaviour
    {
        private readonly List<EnhancedScrollerCellView> _cells = new();

        public IEnhancedScrollerDelegate Delegate { get; set; }

        public IReadOnlyList<EnhancedScrollerCellView> Cells => _cells;

        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab) => Instantiate(cellPrefab, transform);

        public void ReloadData(float scrollPositionFactor = 0f)
        {
            foreach (var cell in _cells) if (cell) Destroy(cell.gameObject);
            _cells.Clear();
            for (var i = 0; Delegate != null && i < Delegate.GetNumberOfCells(this); i++)
            {
                Delegate.GetCellViewSize(this, i);
                var cell = Delegate.GetCellView(this, i, i);
                if (cell == null) continue;
                cell.dataIndex = i;
                cell.cellIndex = i;
                _cells.Add(cell);
            }
        }
    }
}

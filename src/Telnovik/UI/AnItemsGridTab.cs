/*
 * Items tab that places a widget on a grid by tier and by index within that tier.
 */
using UnityEngine;

namespace Telnovik.UI
{
    public class AnItemsGridTab : AnItemsTab
    {
        [SerializeField] protected RectTransform _scrollContent;
        [SerializeField] protected int _xStep;
        [SerializeField] protected int _yStep;

        protected void PlaceCard(Transform widget, int tier, int indexInTier)
        {
            // Columns go right and tiers go downward: with _xStep 100, _yStep 50, tier 2 and index
            // 3, the position is (300, -100, 0).
            widget.localPosition = new Vector3(indexInTier * _xStep, -tier * _yStep, 0);
        }
    }
}

/*
 * Moves UI focus into a scroll view by selecting its first active Selectable child.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CombatMaster.View.UI.Commands
{
    public static class ScrollRectCommands
    {
        public static void Select(this ScrollRect scrollRect)
        {
            var first = scrollRect.GetComponentInChildren<Selectable>();
            var events = EventSystem.current;
            // Changes selection only when nothing is selected or the selection lies outside the
            // scroll rect, so focus already inside it is kept.
            if (first && events && (!events.currentSelectedGameObject || !events.currentSelectedGameObject.transform.IsChildOf(scrollRect.transform)))
                events.SetSelectedGameObject(first.gameObject);
        }
    }
}

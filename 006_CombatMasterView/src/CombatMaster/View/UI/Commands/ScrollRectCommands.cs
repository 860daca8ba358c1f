using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CombatMaster.View.UI.Commands
{
    public static class ScrollRectCommands
    {
        /// <summary>Gives the gamepad's selection to the first selectable in the list, if nothing is selected in it.</summary>
        public static void Select(this ScrollRect scrollRect)
        {
            var first = scrollRect.GetComponentInChildren<Selectable>();
            var events = EventSystem.current;
            if (first && events && (!events.currentSelectedGameObject || !events.currentSelectedGameObject.transform.IsChildOf(scrollRect.transform)))
                events.SetSelectedGameObject(first.gameObject);
        }
    }
}

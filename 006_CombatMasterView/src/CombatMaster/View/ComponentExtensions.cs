using UnityEngine;

namespace CombatMaster.View
{
    public static class ComponentExtensions
    {
        /// <summary>The rect transform of a UI component.</summary>
        public static RectTransform RectTransform(this Component component) => (RectTransform)component.transform;
    }
}

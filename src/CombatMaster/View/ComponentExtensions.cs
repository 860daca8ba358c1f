/*
 * Casts a component's transform to RectTransform, so a plain Transform makes the cast throw
 * InvalidCastException.
 */
using UnityEngine;

namespace CombatMaster.View
{
    public static class ComponentExtensions
    {
        public static RectTransform RectTransform(this Component component) => (RectTransform)component.transform;
    }
}

/*
 * Describes an element by position, size, extends and pivot, each a Vector2.
 */
using UnityEngine;

namespace CombatMaster.View
{
    public interface INavigationElement
    {
        Vector2 position { get; }
        Vector2 size { get; }
        Vector2 extends { get; }
        Vector2 pivot { get; }
    }
}

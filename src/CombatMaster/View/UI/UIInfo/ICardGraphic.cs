/*
 * Read-only contract for graphics that report their art size as a Vector2.
 */
using UnityEngine;

namespace CombatMaster.View.UI.UIInfo
{
    public interface ICardGraphic
    {
        Vector2 ArtSize { get; }
    }
}

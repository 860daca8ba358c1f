using UnityEngine;

namespace CombatMaster.View
{
    /// <summary>The view of an entity of the game data (a weapon or an item) placed in a scene.</summary>
    public class EntityView : MonoBehaviour
    {
    }
}

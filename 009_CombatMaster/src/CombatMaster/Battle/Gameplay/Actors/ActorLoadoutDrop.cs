using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Actors
{
    /// <summary>
    /// A loadout drop standing on the map, where a player takes a loadout
    /// </summary>
    public class ActorLoadoutDrop : MonoBehaviour
    {
    }
}

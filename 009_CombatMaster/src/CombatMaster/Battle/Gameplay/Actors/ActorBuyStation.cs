using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Actors
{
    /// <summary>
    /// A station where players buy items in battle
    /// </summary>
    public class ActorBuyStation : MonoBehaviour
    {
    }
}

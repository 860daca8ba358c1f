using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Actors
{
    /// <summary>
    /// A character placed on a map
    /// </summary>
    public class ActorCharacter : MonoBehaviour
    {
    }
}

/*
 * Empty MonoBehaviour with no fields or behavior of its own.
 */
using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Actors
{
    public class ActorBuyStation : MonoBehaviour
    {
    }
}

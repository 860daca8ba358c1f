/*
 * Empty MonoBehaviour with no members of its own.
 */
using UnityEngine;

namespace CombatMaster.Battle.Gameplay
{
    public class WristbandView : MonoBehaviour
    {
    }
}

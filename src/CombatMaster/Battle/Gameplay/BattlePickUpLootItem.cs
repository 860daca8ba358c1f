/*
 * Empty MonoBehaviour with no members, adding nothing but its type.
 */
using UnityEngine;

namespace CombatMaster.Battle.Gameplay
{
    public class BattlePickUpLootItem : MonoBehaviour
    {
    }
}

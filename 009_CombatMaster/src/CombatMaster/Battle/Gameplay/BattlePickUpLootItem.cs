using UnityEngine;

namespace CombatMaster.Battle.Gameplay
{
    /// <summary>
    /// An item a player can pick up in battle
    /// </summary>
    public class BattlePickUpLootItem : MonoBehaviour
    {
    }
}

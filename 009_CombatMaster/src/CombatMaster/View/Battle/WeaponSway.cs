using UnityEngine;

namespace CombatMaster.View.Battle
{
    /// <summary>
    /// Sways the weapon with the player's movement
    /// </summary>
    public class WeaponSway : MonoBehaviour
    {
    }
}

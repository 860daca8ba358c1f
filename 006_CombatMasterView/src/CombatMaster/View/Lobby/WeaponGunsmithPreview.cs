using UnityEngine;

namespace CombatMaster.View.Lobby
{
    /// <summary>
    /// The lobby's stage where a weapon is shown while the player customises it.
    /// </summary>
    public class WeaponGunsmithPreview : MonoBehaviour
    {
    }
}

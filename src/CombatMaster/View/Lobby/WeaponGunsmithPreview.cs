/*
 * Declares a MonoBehaviour component type with no members of its own.
 */
using UnityEngine;

namespace CombatMaster.View.Lobby
{
    public class WeaponGunsmithPreview : MonoBehaviour
    {
    }
}

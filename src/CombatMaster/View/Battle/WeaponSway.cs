/*
 * MonoBehaviour component that declares no members.
 */
using UnityEngine;

namespace CombatMaster.View.Battle
{
    public class WeaponSway : MonoBehaviour
    {
    }
}

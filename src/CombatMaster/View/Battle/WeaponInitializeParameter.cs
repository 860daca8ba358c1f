/*
 * Arguments for WeaponBase.Initialize: weapon data, local position, local Euler rotation and
 * parent transform.
 */
using UnityEngine;

namespace CombatMaster.View.Battle
{
    public struct WeaponInitializeParameter
    {
        public WeaponData Data;
        public Vector3 LocalPosition;
        public Vector3 LocalRotation;
        public Transform Parent;
    }
}

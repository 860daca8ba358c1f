using UnityEngine;

namespace CombatMaster.View.Battle
{
    /// <summary>
    /// What a weapon is and where it is held: the holder and the local position and rotation (Euler angles) in it
    /// </summary>
    public struct WeaponInitializeParameter
    {
        public WeaponData Data;
        public Vector3 LocalPosition;
        public Vector3 LocalRotation;
        public Transform Parent;
    }
}

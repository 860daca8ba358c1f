/*
 * Holds inspector-editable third-person weapon offsets, each a position and rotation vector pair
 * keyed by weapon category or by one weapon entity type, next to fields for the player's view,
 * root, active weapon and a pivot pose.
 */
using CombatMaster.GDI;
using CombatMaster.View.Battle;
using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Player
{
    public class ThirdPersonWeaponPivotOffset : MonoBehaviour
    {
        [System.Serializable]
        public struct WeaponCategoryOffset
        {
            public WeaponCategory WeaponCategory;
            public Vector3 Position;
            public Vector3 Rotation;
        }
        
        [System.Serializable]
        public struct WeaponOffset
        {
            [EntityType(EntityType.Category.Weapon)]
            public EntityType Weapon;
            public Vector3 Position;
            public Vector3 Rotation;
        }
        
        [SerializeField] private System.Collections.Generic.List<WeaponCategoryOffset> _weaponCategoryOffsets;
        [SerializeField] private System.Collections.Generic.List<WeaponOffset> _weaponOffsets;
        private PlayerMobView _mobView;
        private PlayerRoot _playerRoot;
        private WeaponBase _activeWeapon;
        private Vector3 _pivotPosition;
        /// <summary>
        /// The pivot rotation is held as a Quaternion, while the offset entries store rotation as a
        /// Vector3.
        /// </summary>
        private Quaternion _pivotRotation;
    }
}

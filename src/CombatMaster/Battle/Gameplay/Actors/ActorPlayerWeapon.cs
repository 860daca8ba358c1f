/*
 * Base weapon component holding the inspector-set inventory icon, scale and rotation.
 */
using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Actors
{
    public class ActorPlayerWeapon : MonoBehaviour
    {
        public class ArmsModel
        {
            /// <summary>
            /// Each weapon component gets its own arms model, created along with it, whose inspect
            /// value is its only member.
            /// </summary>
            public readonly BattleValue<bool> Inspect = new();
        }

        [SerializeField] private Sprite _inventoryIcon;
        /// <summary>
        /// Scale defaults to one rather than zero when left unset.
        /// </summary>
        [SerializeField] private Vector3 _inventoryScale = Vector3.one;
        [SerializeField] private Vector3 _inventoryRotation;

        public readonly ArmsModel PlayerWeaponArmsModel = new();

        public Sprite InventoryIcon => _inventoryIcon;
        public Vector3 InventoryScale => _inventoryScale;
        public Vector3 InventoryRotation => _inventoryRotation;
    }
}

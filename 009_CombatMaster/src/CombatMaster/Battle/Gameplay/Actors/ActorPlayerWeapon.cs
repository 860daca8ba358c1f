using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Actors
{
    /// <summary>
    /// A player's weapon as the HUD shows it: its inventory icon with the icon's scale and turn, and the arms holding
    /// it (inspecting it or not)
    /// </summary>
    public class ActorPlayerWeapon : MonoBehaviour
    {
        public class ArmsModel
        {
            public readonly BattleValue<bool> Inspect = new();
        }

        [SerializeField] private Sprite _inventoryIcon;
        [SerializeField] private Vector3 _inventoryScale = Vector3.one;
        [SerializeField] private Vector3 _inventoryRotation;

        public readonly ArmsModel PlayerWeaponArmsModel = new();

        public Sprite InventoryIcon => _inventoryIcon;
        public Vector3 InventoryScale => _inventoryScale;
        public Vector3 InventoryRotation => _inventoryRotation;
    }
}

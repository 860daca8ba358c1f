/*
 * Serializable loot entry holding a 0–100 chance, a type tag and one drop randomizer per several
 * loot kinds; every entry reports the same weight.
 */
using UnityEngine;

namespace CombatMaster.GDI
{
    [System.Serializable]
    public struct OnGroundLoot : IWeighted
    {
        public enum EType
        {
            Weapon,
            Lethal,
            Bullets,
            GasMask,
            Armor,
            Cash,
        };

        /// <summary>
        /// Range limits the value only in the Unity Inspector; code can still assign values outside
        /// 0–100.
        /// </summary>
        [Range(0, 100)] public int Chance;
        public EType OnGroundLootType;
        public WeaponDropRandomizer WeaponDrop;
        public LethalWeaponDropRandomizer LethalWeaponDrop;
        public BulletsDropRandomizer BulletsDrop;
        public CashDropRandomizer CashDrop;
        public GasMaskDropRandomizer GasMaskDrop;
        /// <summary>
        /// Constant 100 for every instance, so all entries weigh the same.
        /// </summary>
        public int Weight => 100;
    }
}

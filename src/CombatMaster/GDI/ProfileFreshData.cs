/*
 * Unity asset holding the starting values for a new profile: a hard-currency amount, three weapon
 * loadouts, a battle perk, an operator and character cosmetics. Designers create it from the
 * editor's asset menu, and code reads the loadouts through WeaponLoadouts, which gathers the three
 * private serialized slots into one array in slot order.
 */
namespace CombatMaster.GDI
{
    [System.Serializable]
    [UnityEngine.CreateAssetMenuAttribute(fileName = "ProfileFreshData", menuName = "CombatMaster/GDI/ProfileFreshData")]
    public class ProfileFreshData : GdiScriptable
    {
        [UnityEngine.HeaderAttribute("Resources")]
        public ushort Hard;

        [UnityEngine.SerializeField]
        [UnityEngine.HeaderAttribute("Arsenal")]
        private ProfileFreshData.LoadoutData _weaponLoadout1;

        [UnityEngine.SerializeField]
        private ProfileFreshData.LoadoutData _weaponLoadout2;

        [UnityEngine.SerializeField]
        private ProfileFreshData.LoadoutData _weaponLoadout3;

        [EntityTypeFilter(EntityType.Category.Perks, 0)]
        public EntityType BattlePerk;

        [EntityTypeFilter(EntityType.Category.Character, 0)]
        [UnityEngine.HeaderAttribute("Character")]
        public EntityType Emblem;

        [EntityTypeFilter(EntityType.Category.Character, 1)]
        public EntityType CallingCard;

        [EntityTypeFilter(EntityType.Category.Operators, 0)]
        public EntityType Operator;

        [EntityTypeFilter(EntityType.Category.Character, 2)]
        public EntityType Wristband;

        /// <summary>
        /// Builds a new three-element array on every access, holding struct copies, so writing into
        /// it leaves the stored loadouts unchanged.
        /// </summary>
        public LoadoutData[] WeaponLoadouts => new[] { _weaponLoadout1, _weaponLoadout2, _weaponLoadout3 };

        public ProfileFreshData() { }

        [System.Serializable]
        public struct LoadoutData
        {
            public Telnovik.Utils.Runtime.StructString32 LoadoutName;

            [EntityTypeFilter(EntityType.Category.Weapon)]
            public EntityType PrimaryWeapon;

            [EntityTypeFilter(EntityType.Category.Weapon)]
            public EntityType SecondaryWeapon;

            [EntityTypeFilter(EntityType.Category.Weapon)]
            public EntityType LethalWeapon;
        }
    }
}

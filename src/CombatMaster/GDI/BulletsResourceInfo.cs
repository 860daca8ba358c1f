/*
 * Four resource data types that Unity's Create menu can add as editor assets, each tagged with the
 * Resource entity category and holding only public fields the editor serializes: ammo of one
 * bullet type, a cash amount, a timed double-XP token, and a gas mask with filter settings.
 */
using UnityEngine;

namespace CombatMaster.GDI
{
    [System.Serializable]
    [EntityType(EntityType.Category.Resource)]
    [UnityEngine.CreateAssetMenuAttribute(fileName = "BulletsResourceInfo", menuName = "CombatMaster/GDI/BulletsResourceInfo", order = 0)]
    public class BulletsResourceInfo : ResourceInfo
    {
        public BulletType BulletType;
        /// <summary>
        /// Stored as a ushort, so the cap is 0 to 65535.
        /// </summary>
        public ushort MaxAmmoAmount;
        // Constructors
        public BulletsResourceInfo()
        {
        }
    }
    [System.Serializable]
    [EntityType(EntityType.Category.Resource)]
    [CreateAssetMenu(fileName = "CashResourceInfo", menuName = "CombatMaster/GDI/CashResourceInfo", order = 0)]
    public class CashResourceInfo : ResourceInfo
    {
        /// <summary>
        /// Unsigned, so a cash grant cannot be negative.
        /// </summary>
        public uint CashAmount;
        // Constructors
        public CashResourceInfo()
        {
        }
    }
    [System.Serializable]
    [CreateAssetMenu(fileName = "DoubleXpTokenInfo", menuName = "CombatMaster/GDI/DoubleXpTokenInfo", order = 0)]
    [EntityType(EntityType.Category.Resource)]
    public class DoubleXpTokenInfo : ResourceInfo
    {
        public XpTokenType XpTokenType;
        /// <summary>
        /// A float, so a token can last part of a minute, such as 7.5.
        /// </summary>
        public float Minutes;
        // Constructors
        public DoubleXpTokenInfo()
        {
        }
    }
    [System.Serializable]
    [CreateAssetMenu(fileName = "GasMaskResourceInfo", menuName = "CombatMaster/GDI/GasMaskResourceInfo", order = 0)]
    [EntityType(EntityType.Category.Resource)]
    public class GasMaskResourceInfo : ResourceInfo
    {
        // Fields
        public const ushort MaxFilters = 6;
        /// <summary>
        /// The Range attribute only limits the Inspector slider to 1 through 5; code can still
        /// assign values outside it.
        /// </summary>
        [Range(1f, 5f)] public int StrengthPerFilter;
        public float TimeEquip;
        public float TimeUnEquip;
        // Constructors
        public GasMaskResourceInfo()
        {
        }
    }
}

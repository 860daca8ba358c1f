using UnityEngine;

namespace CombatMaster.GDI
{
    [System.Serializable]
    [EntityType(EntityType.Category.Resource)]
    [UnityEngine.CreateAssetMenuAttribute(fileName = "BulletsResourceInfo", menuName = "CombatMaster/GDI/BulletsResourceInfo", order = 0)]
    public class BulletsResourceInfo : ResourceInfo
    {
        public BulletType BulletType;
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
        public float Minutes;
        // Constructors
        public DoubleXpTokenInfo()
        {
        }
    }
}

public static class XpTokenTypeExtension
{
    private const string ProfileNameKey = "";
    private const string ProfileDescriptionKey = "";
    private const string ProfileIconKey = "";
    private const string WeaponNameKey = "";
    private const string WeaponDescriptionKey = "";
    private const string WeaponIconKey = "";
    private const string BattlePassNameKey = "";
    private const string BattlePassDescriptionKey = "";
    private const string BattlePassIconKey = "";

    public static string GetName(this XpTokenType tokenType)
    {
    	return tokenType switch { XpTokenType.Profile => ProfileNameKey, XpTokenType.Weapon => WeaponNameKey, XpTokenType.BattlePass => BattlePassNameKey, _ => null };
    }

    public static string GetDescription(this XpTokenType tokenType)
    {
    	return tokenType switch { XpTokenType.Profile => ProfileDescriptionKey, XpTokenType.Weapon => WeaponDescriptionKey, XpTokenType.BattlePass => BattlePassDescriptionKey, _ => null };
    }

    public static string GetIcon(this XpTokenType tokenType)
    {
    	return tokenType switch { XpTokenType.Profile => ProfileIconKey, XpTokenType.Weapon => WeaponIconKey, XpTokenType.BattlePass => BattlePassIconKey, _ => null };
    }
}

namespace CombatMaster.GDI {
    [System.Serializable]
    [CreateAssetMenu(fileName = "GasMaskResourceInfo", menuName = "CombatMaster/GDI/GasMaskResourceInfo", order = 0)]
    [EntityType(EntityType.Category.Resource)]
    public class GasMaskResourceInfo : ResourceInfo
    {
        // Fields
        public const ushort MaxFilters = 6;
        [Range(1f, 5f)] public int StrengthPerFilter;
        public float TimeEquip;
        public float TimeUnEquip;
        // Constructors
        public GasMaskResourceInfo()
        {
        }
    }
}

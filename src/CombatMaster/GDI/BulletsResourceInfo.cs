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
    private const string Key1 = "";
    private const string Key2 = "";
    private const string Key3 = "";
    private const string Key4 = "";
    private const string Key5 = "";
    private const string Key6 = "";
    private const string Key7 = "";
    private const string Key8 = "";
    private const string Key9 = "";

    public static string GetName(this XpTokenType tokenType)
    {
    	return tokenType switch { XpTokenType.Profile => Key1, XpTokenType.Weapon => Key4, XpTokenType.BattlePass => Key7, _ => null };
    }

    public static string GetDescription(this XpTokenType tokenType)
    {
    	return tokenType switch { XpTokenType.Profile => Key2, XpTokenType.Weapon => Key5, XpTokenType.BattlePass => Key8, _ => null };
    }

    public static string GetIcon(this XpTokenType tokenType)
    {
    	return tokenType switch { XpTokenType.Profile => Key3, XpTokenType.Weapon => Key6, XpTokenType.BattlePass => Key9, _ => null };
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

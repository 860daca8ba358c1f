/// <summary>
/// Maps each XpTokenType to a name, description and icon key held in private constants, one triple
/// per type. All three methods share one switch pattern. A new token type needs three constants and
/// an arm in each switch, or that method returns null for it.
/// </summary>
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

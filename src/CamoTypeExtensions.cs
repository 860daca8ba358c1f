/// <summary>
/// Translates camo types into localization keys for their display names and, for two types, into
/// keys for an unlock-condition text. GetLocalizationKey and GetUnlockConditionKey are independent
/// switches. A camo can have a name key without a condition key, and any value outside a switch's
/// cases yields null rather than an exception.
/// </summary>
public static class CamoTypeExtensions
{
	private const string SpraypaintKey = "loc_camo_type_spraypaint";

	private const string WoodlandKey = "loc_camo_type_woodland";

	private const string DigitalKey = "loc_camo_type_digital";

	private const string DragonKey = "loc_camo_type_dragon";

	private const string PrimalKey = "loc_camo_type_primal";

	private const string TopoKey = "loc_camo_type_topo";

	private const string MazeKey = "loc_camo_type_maze";

	private const string StripesKey = "loc_camo_type_stripes";

	private const string SnakeskinKey = "loc_camo_type_snakeskin";

	private const string MastersKey = "loc_camo_type_masters";

	private const string FadeKey = "loc_camo_type_fade";

	private const string FlamesKey = "loc_camo_type_flames";

	private const string SplinterKey = "loc_camo_type_splinter";

	private const string MonolithKey = "loc_camo_type_monolith";

	/// <summary>
	/// ComingSoon is matched like the other camo types, so it has its own display key.
	/// </summary>
	private const string ComingSoonKey = "loc_camo_type_coming_soon";

	private const string FadeUnlockConditionKey = "loc_camo_type_fade_unlock_condition";

	private const string FlamesUnlockConditionKey = "loc_camo_type_flames_unlock_condition";

	public static string GetLocalizationKey(this CamoType type)
	{
		// An unlisted or out-of-range CamoType returns null.
		return type switch
		{
			CamoType.SprayPaint => SpraypaintKey, CamoType.Woodland => WoodlandKey, CamoType.Digital => DigitalKey,
			CamoType.Dragon => DragonKey, CamoType.Primal => PrimalKey, CamoType.Topo => TopoKey, CamoType.Maze => MazeKey,
			CamoType.Stripes => StripesKey, CamoType.SnakeSkin => SnakeskinKey, CamoType.Masters => MastersKey,
			CamoType.Fade => FadeKey, CamoType.Flames => FlamesKey, CamoType.Splinter => SplinterKey,
			CamoType.Monolith => MonolithKey, CamoType.ComingSoon => ComingSoonKey,
			_ => null
		};
	}

	public static string GetUnlockConditionKey(this CamoType type)
	{
		// Only Fade and Flames have condition keys. For example, Woodland returns null here even
		// though it has a name key above.
		return type switch { CamoType.Fade => FadeUnlockConditionKey, CamoType.Flames => FlamesUnlockConditionKey, _ => null };
	}
}

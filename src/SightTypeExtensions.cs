/// <summary>
/// Private localization keys for the reflex, ACOG and sniper reticle types.
/// </summary>
public static class SightTypeExtensions
{
	private const string ReflexReticleKey = "loc_reticle_type_reflex";

	private const string AcogReticleKey = "loc_reticle_type_acog";

	private const string SniperReticleKey = "loc_reticle_type_sniper";
}

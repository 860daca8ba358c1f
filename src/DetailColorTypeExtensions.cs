/// <summary>
/// Maps each listed PaintFinish value to the localization key of its finish name. The class and
/// keys say detail color, though the enum is named PaintFinish.
/// </summary>
public static class DetailColorTypeExtensions
{
	private const string GlossKey = "loc_detail_color_type_gloss";

	private const string MetallicKey = "loc_detail_color_type_metallic";

	private const string MatteKey = "loc_detail_color_type_matte";

	private const string CandyKey = "loc_detail_color_type_candy";

	private const string ChromeKey = "loc_detail_color_type_chrome";

	public static string GetLocalizationKey(this PaintFinish type)
	{
		// Any other PaintFinish value returns null.
		return type switch
		{
			PaintFinish.Gloss => GlossKey, PaintFinish.Metallic => MetallicKey, PaintFinish.Matte => MatteKey,
			PaintFinish.Candy => CandyKey, PaintFinish.Chrome => ChromeKey,
			_ => null
		};
	}
}

/// <summary>
/// Maps a quality level to the localization key of its settings label.
/// </summary>
public static class UIExtensions
{
    private const string LowKey = "loc_ui_id_settings_low";
    private const string MediumKey = "loc_ui_id_settings_medium";
    private const string HighKey = "loc_ui_id_settings_high";
    private const string UltraKey = "loc_ui_id_settings_ultra";

    /// <summary>
    /// Values outside the four named levels fall back to the low key rather than throwing.
    /// </summary>
    public static string GetLocalizationKey(this QualityLevel qualityLevel) => qualityLevel switch {
        QualityLevel.Low => LowKey,
        QualityLevel.Mid => MediumKey,
        QualityLevel.High => HighKey,
        QualityLevel.Ultra => UltraKey,
        _ => LowKey
    };
}

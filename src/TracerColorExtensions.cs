/// <summary>
/// Maps each of five tracer colours to its localization key. Any other TracerColor value, such as a
/// number cast to the enum, gives null, so callers must handle a missing key.
/// </summary>
public static class TracerColorExtensions {
    
    private const string GreenTracerKey = "loc_tracer_green"; 
    private const string RedTracerKey = "loc_tracer_red";
    private const string PurpleTracerKey = "loc_tracer_purple";
    private const string BlueTracerKey = "loc_tracer_blue";
    private const string DragonBreathTracerKey = "loc_tracer_dragon_breath";
    
    public static string GetLocalizationKey(this TracerColor tracerColor)
    {
    	return tracerColor switch
    	{
    	    TracerColor.Green => GreenTracerKey, TracerColor.Red => RedTracerKey, TracerColor.Purple => PurpleTracerKey,
    	    TracerColor.Blue => BlueTracerKey, TracerColor.DragonBreath => DragonBreathTracerKey,
    	    _ => null
    	};
    }
}

public static class TracerEffectTypeExtensions {
    
    private const string GreenTracerPath = "loc_tracer_green"; 
    private const string RedTracerPath = "loc_tracer_red";
    private const string PurpleTracerPath = "loc_tracer_purple";
    private const string BlueTracerPath = "loc_tracer_blue";
    private const string DragonBreathTracerPath = "loc_tracer_dragon_breath";
    
    public static string GetTracerResourcePath(this TracerColor tracerEffectType)
    {
    	return tracerEffectType switch
    	{
    	    TracerColor.Green => GreenTracerPath, TracerColor.Red => RedTracerPath, TracerColor.Purple => PurpleTracerPath,
    	    TracerColor.Blue => BlueTracerPath, TracerColor.DragonBreath => DragonBreathTracerPath,
    	    _ => null
    	};
    }
}

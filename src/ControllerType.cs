/// <summary>
/// Three controller kinds; Standalone is the default, zero value.
/// </summary>
public enum ControllerType
{
    Standalone,
    Display,
    ArtificialIntelligence,
}

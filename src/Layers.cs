/// <summary>
/// Layer indices used with LayerMasks, where index n corresponds to mask bit 1 &lt;&lt; n, so
/// Layer14 = 14 pairs with LayerMasks.Layer14 = 16384, and UI = 5 pairs with 32.
/// </summary>
public static class Layers
{
    public const int Default = 0;
    public const int UI = 5;
    public const int Layer7 = 7;
    public const int Layer8 = 8;
    public const int Layer9 = 9;
    public const int Layer10 = 10;
    public const int Layer11 = 11;
    public const int Layer12 = 12;
    public const int Layer13 = 13;
    public const int Layer14 = 14;
    public const int Layer15 = 15;
    public const int Layer16 = 16;
    public const int Layer17 = 17;
    public const int Layer18 = 18;
    public const int Layer19 = 19;
    public const int Layer20 = 20;
    public const int Layer21 = 21;
    public const int Layer22 = 22;
}

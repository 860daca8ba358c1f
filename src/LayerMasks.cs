/// <summary>
/// Bit masks for layer selection: each single-layer constant is 1 shifted left by the index of the
/// same name in Layers, for example UI = 1 &lt;&lt; 5 = 32, and the combined masks OR several such
/// bits together.
/// </summary>
public static class LayerMasks
{
    public const int Default = 1;
    public const int UI = 32;
    public const int Layer8 = 256;
    public const int Layer7 = 128;
    public const int Layer9 = 512;
    public const int Layer10 = 1024;
    public const int Layer11 = 2048;
    public const int Layer12 = 4096;
    public const int Layer13 = 8192;
    public const int Layer14 = 16384;
    public const int Layer15 = 32768;
    public const int Layer16 = 65536;
    public const int Layer17 = 131072;
    public const int Layer18 = 262144;
    public const int Layer19 = 524288;
    public const int Layer20 = 1048576;
    public const int Layer21 = 2097152;
    public const int Layer22 = 4194304;
    /// <summary>
    /// Same bit as Layer10, so the two are interchangeable.
    /// </summary>
    public const int AltLayer10 = 1024;

    // Layers 0, 14, 15, 16, 19, 20, 21, 22
    public const int CombinedA = 7979009;

    // Layers 0, 16, 20, 21, 22
    public const int CombinedB = 7405569;

    /// <summary>
    /// Equal to the value of Layer16.
    /// </summary>
    public const int AltLayer16 = 65536;

    // Layers 0, 16, 18, 20, 21, 22
    public const int CombinedC = 7667713;

    // Layers 14, 19
    public const int CombinedD = 540672;
}

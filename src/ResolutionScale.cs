/// <summary>
/// Four resolution scale steps, from FullRes at zero to Eighth at three.
/// </summary>
public enum ResolutionScale : int
{
    FullRes = 0,
    HalfRes = 1,
    Quarter = 2,
    Eighth = 3,
}

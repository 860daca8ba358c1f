/// <summary>
/// Unlock requirement with only a level, 0 to 65535 as a ushort.
/// </summary>
public struct UnlockCondition
{
    public ushort RequiredLevel;
}

/// <summary>
/// What a weapon must reach for an item of it to unlock
/// </summary>
public struct UnlockCondition
{
    public ushort RequiredLevel;
}

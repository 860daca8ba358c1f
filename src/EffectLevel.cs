/// <summary>
/// Effect tiers where None is zero, so default(EffectLevel) means no effects.
/// </summary>
public enum EffectLevel : int
{
    None = 0,
    Low = 1,
    Medium = 2,
    High = 3,
}

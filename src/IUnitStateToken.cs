/// <summary>
/// Exposes a UnitStateKind through TokenKind.
/// </summary>
public interface IUnitStateToken
{
    UnitStateKind TokenKind { get; }
}

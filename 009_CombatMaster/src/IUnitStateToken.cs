/// <summary>
/// A token that carries the state of a battle unit
/// </summary>
public interface IUnitStateToken
{
    UnitStateKind TokenKind { get; }
}

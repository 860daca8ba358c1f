/// <summary>
/// Interface with no members.
/// </summary>
public interface IStorage
{
}

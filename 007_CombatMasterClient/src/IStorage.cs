/// <summary>
/// Where a profile is kept
/// </summary>
public interface IStorage
{
}

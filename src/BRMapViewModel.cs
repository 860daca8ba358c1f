/// <summary>
/// Adds no members; everything comes from BRMapViewModelBase.
/// </summary>
public class BRMapViewModel : BRMapViewModelBase
{
}

/// <summary>The battle royale map the map window shows: the match's map as its base draws it.</summary>
public class BRMapViewModel : BRMapViewModelBase
{
}

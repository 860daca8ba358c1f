/// <summary>
/// Which variant (skin) of its entity an item is
/// </summary>
public struct ItemVariant
{
    public byte Index;
}

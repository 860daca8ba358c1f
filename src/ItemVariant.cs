/// <summary>
/// Variant record that holds a byte index.
/// </summary>
public struct ItemVariant
{
    public byte Index;
}

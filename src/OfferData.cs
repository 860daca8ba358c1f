/// <summary>
/// An empty value type, so all instances are equal.
/// </summary>
public struct OfferData
{
}

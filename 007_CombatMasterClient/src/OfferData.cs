/// <summary>
/// A store offer the client receives
/// </summary>
public struct OfferData
{
}

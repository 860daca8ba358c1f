public struct OfferData
{
}

/*
 * Lists offer labels; Nothing is 0 and is the default value.
 */
namespace Quadania
{
    public enum OfferLabel : int
    {
        Nothing,

        Special,

        Discount,

        Hot
    }
}

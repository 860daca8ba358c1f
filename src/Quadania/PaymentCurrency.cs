/*
 * Lists two payment currencies stored in a byte: MoneyHard is 0 and RealMoney is 1.
 */
namespace Quadania
{
    public enum PaymentCurrency : byte
    {
        MoneyHard,

        RealMoney
    }
}

/*
 * Amount paired with the currency it is paid in.
 */
using System;

namespace CombatMaster.GDI.Loot
{
    [Serializable]
    public struct Price
    {
        public float Value;
        public PaymentCurrency CoinType;
    }
}

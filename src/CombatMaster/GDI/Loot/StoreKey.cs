/*
 * Store identifiers: a product id and a Steam id.
 */
using System;

namespace CombatMaster.GDI.Loot
{
    [Serializable]
    public struct StoreKey
    {
        public string ProductId;
        public string SteamId;
    }
}

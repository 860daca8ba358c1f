/*
 * Bit flags naming program areas, one bit each, so several can be combined into one int mask; the
 * groups leave unused bits between them.
 */
using System;

namespace Telnovik.Utils.Logger
{
    [Flags]
    public enum Modules : int
    {
        /// <summary>
        /// Undefined takes bit 0, which is value 1, so no member equals zero.
        /// </summary>
        Undefined = 1 << 0,
        Boot = 1 << 1,
        Profile = 1 << 2,
        
        Battle = 1 << 3,
        Matchmaker = 1 << 4,
        Lobby = 1 << 5,
        
        Network = 1 << 8,
        Utils = 1 << 9,
        Analytics = 1 << 10,
        ThirdParty = 1 << 11,
        
        AI = 1 << 16,
        Combat = 1 << 17,
        Movement = 1 << 18,
        
        Purchases = 1 << 24,
    }
}

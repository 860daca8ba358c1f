/*
 * Gathers the string keys that name match properties, so callers share one exact spelling of each,
 * with case mattering.
 */
using System;

namespace CombatMaster.Battle
{
    public static class MatchPropertyKeys
    {
        public const string Version = "version";
        public const string AccessType = "access_type";
        public const string MatchId = "matchId";
        public const string Platform = "platform";
        public const string League = "league";
    }
}

/*
 * Wraps raw profile storage in live views that recompute from Raw on every read, so they follow
 * later changes to the storage without a refresh. PlayerProfile also holds the gold rush state and
 * builds DoubleXpContainer objects. Each container measures the remaining double XP time for one
 * token type against AccountManager.PreciseTime.
 */
using System;
using System.Collections.Generic;
using CombatMaster.GDI;
using CombatMaster.GDI.Configuration;

namespace CombatMaster.Client.WebApiControllers.Features.Profile
{
    public class PlayerProfile
    {
        public PlayerProfile(ProfileStorage raw)
        {
            Raw = raw;
            ExperiencePoints = new LiveValue<uint>(() => Raw.Stats.Experience);
            // The level is not stored; it is derived from experience through GameConfiguration on
            // each read.
            Level = new LiveValue<int>(() => GameConfiguration.Instance.LevelOf(Raw.Stats.Experience));
            XpTokens = new LiveValue<List<EntityType>>(() => Raw.Resources.XpTokens);
            // Counts as a newbie only at exactly zero experience.
            Newbie = new LiveValue<bool>(() => Raw.Stats.Experience == 0);
            HardMoney = new LiveValue<int>(() => (int)Raw.Resources.Hard);
        }

        public ProfileStorage Raw { get; }

        public LiveValue<uint> ExperiencePoints { get; }

        public LiveValue<int> Level { get; }

        public LiveValue<List<EntityType>> XpTokens { get; }

        public LiveValue<bool> Newbie { get; }

        public LiveValue<int> HardMoney { get; }

        public XPBoostData? GoldRush { get; set; }

        /// <summary>
        /// If GoldRush is null, the lifted comparison is false, so a missing boost counts as
        /// disabled; an end time equal to now also counts as disabled.
        /// </summary>
        public bool GetIsEnabledGoldRush() => GoldRush?.EndTime > AccountManager.PreciseTime;

        public DoubleXpContainer GetDoubleXp(XpTokenType type) => new DoubleXpContainer(this, type);
    }

    public class DoubleXpContainer
    {
        private readonly PlayerProfile _profile;
        private readonly XpTokenType _type;

        public DoubleXpContainer(PlayerProfile profile, XpTokenType type)
        {
            _profile = profile;
            _type = type;
        }

        public bool IsEnabled => RemainingTime > TimeSpan.Zero;

        public TimeSpan RemainingTime
        {
            get
            {
                // The result is clamped at zero: an end time five minutes in the past gives zero,
                // not minus five minutes, so IsEnabled needs an end time strictly in the future.
                var left = _profile.Raw.Resources.DoubleXpEnd(_type) - AccountManager.PreciseTime;
                return left > TimeSpan.Zero ? left : TimeSpan.Zero;
            }
        }
    }
}

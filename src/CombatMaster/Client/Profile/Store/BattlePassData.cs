/*
 * Holds a player's progress in one battle pass as a JSON-serializable struct, with level,
 * experience within that level and the bought flag kept in obscured anti-cheat fields. Level cap
 * and per-level experience come from the BattlePassInfo looked up by id on every read, so the
 * derived properties need that content loaded.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using Newtonsoft.Json;

namespace CombatMaster.Client.Profile.Store
{
    [Serializable, JsonObject(MemberSerialization.OptIn)]
    public struct BattlePassData
    {
        public byte MaxLevel
        {
            get
            {
                return BattlePassInfo.MaxLevel;
            }
        }
        
        public uint MaxExperienceOnLevel
        {
            get
            {
                // Experience needed for the next level; at the cap this asks for level MaxLevel +
                // 1.
                return BattlePassInfo.GetExperienceOnLevel((byte)(Level + 1));
            }
        }
        public float ExperiencePercent
        {
            // Reports 1 at or above the cap; otherwise, for example, 50 of 200 gives 0.25.
            get { return Level >= MaxLevel ? 1f : ExperienceOnLevel * 1.0f / MaxExperienceOnLevel; }
        }
        public bool IsBought
        {
            get
            {
                return _isBought;
            }

            set
            {
                _isBought = value;
            }
        }

        [JsonProperty] private ObscuredBool _isBought;
        [JsonProperty] private EntityType _battlePassId;
        [JsonProperty] private ObscuredByte _level;
        [JsonProperty] private ObscuredUInt _experienceOnLevel;

        public uint TotalExperience
        {
            get
            {
                // GetTotalExperience for the current level plus progress inside it.
                return BattlePassInfo.GetTotalExperience(Level) + ExperienceOnLevel;
            }
            set
            {
                var info = BattlePassInfo;
                byte level = 0;
                // With 100 per level, 250 subtracts twice to level 2 with 50 left; at MaxLevel any
                // remainder stays in ExperienceOnLevel.
                while (level < info.MaxLevel && value >= info.GetExperienceOnLevel((byte)(level + 1)))
                    value -= info.GetExperienceOnLevel(++level);
                Level = level;
                ExperienceOnLevel = value;
            }
        }

        public byte Level
        {
            get
            {
                return _level;
            }
            internal set
            {
                _level = value;
            }
        }

        public uint ExperienceOnLevel
        {
            get
            {
                return _experienceOnLevel;
            }
            set
            {
                _experienceOnLevel = value;
            }
        }


        /// <summary>
        /// A new pass starts unbought at level 0 with no experience.
        /// </summary>
        public BattlePassData(EntityType battlePassId)
        {
            _isBought = false;

            _battlePassId = battlePassId;
            _level = 0;
            _experienceOnLevel = 0;
        }


        public BattlePassInfo BattlePassInfo
        {
            get { return ContentLink.Instance.Generator.BattlePassGenerator.GetBattlePass(BattlePassId); }
        }

        public EntityType BattlePassId
        {
            get { return _battlePassId; }
        }
    }
}

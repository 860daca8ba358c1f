/*
 * Stores a player's cosmetic loadout for JSON saving: for four categories, the owned items and the
 * equipped one, plus a watch face and a format version.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Newtonsoft.Json;

namespace CombatMaster
{
    /// <summary>
    /// Fields mode makes Json.NET write these internal fields, so they make up the saved format.
    /// </summary>
    [JsonObject(MemberSerialization.Fields)]
    public struct CharacterData
    {
        /// <summary>
        /// Set to ProfileStorage.VERSION when a new character is created.
        /// </summary>
        [JsonProperty] internal ObscuredUInt Version;
        [JsonProperty] internal List<EntityType> _boughtEmblems;
        [JsonProperty] internal EntityType _equippedEmblem;
        [JsonProperty] internal List<EntityType> _boughtCallingCards;
        [JsonProperty] internal EntityType _equippedCallingCard;
        [JsonProperty] internal List<EntityType> _boughtOperators;
        [JsonProperty] internal EntityType _equippedOperator;
        [JsonProperty] internal List<EntityType> _boughtWristband;
        [JsonProperty] internal EntityType _equippedWristband;
        [JsonProperty] internal WatchFaceData _watchFaceData;

        /// <summary>
        /// Ignores the current instance and returns a new value seeded from the fresh-profile
        /// template; each bought list holds only the equipped item, and _watchFaceData keeps its
        /// default.
        /// </summary>
        public CharacterData InitNewCharacter()
        {
            var fresh = GameBins.Entities.ProfileFreshData;
            return new CharacterData
            {
                Version = ProfileStorage.VERSION,
                _boughtEmblems = new List<EntityType> { fresh.Emblem }, _equippedEmblem = fresh.Emblem,
                _boughtCallingCards = new List<EntityType> { fresh.CallingCard }, _equippedCallingCard = fresh.CallingCard,
                _boughtOperators = new List<EntityType> { fresh.Operator }, _equippedOperator = fresh.Operator,
                _boughtWristband = new List<EntityType> { fresh.Wristband }, _equippedWristband = fresh.Wristband
            };
        }
    }
}

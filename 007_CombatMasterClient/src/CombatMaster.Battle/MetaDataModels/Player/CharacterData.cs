using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using CombatMaster.GDI;
using Newtonsoft.Json;

namespace CombatMaster
{
    [JsonObject(MemberSerialization.Fields)]
    public struct CharacterData
    {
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
    }
}

/*
 * Holds a level, emblem and calling-card ids and a platform type as a struct that Json.NET
 * serializes field by field.
 */
using Newtonsoft.Json;

namespace CombatMaster.GDI
{
    /// <summary>
    /// Fields mode makes Json.NET serialize fields, public or private, instead of properties.
    /// </summary>
    [JsonObject(MemberSerialization.Fields)]
    public struct Options
    {
        [JsonProperty]
        public int Level;

        [JsonProperty]
        public EntityType EmblemId;
        [JsonProperty]
        public EntityType CallingCardId;

        #region GamePlatformType

        [JsonProperty]
        public GamePlatformType GamePlatformType;

        #endregion
    }
}

/*
 * Item id and its attachment id list, which JSON serializes by field.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CombatMaster.GDI
{
    [JsonObject(MemberSerialization.Fields)]
    public struct LoadoutItem
    {
        [JsonProperty] public EntityType Item;
        [JsonProperty] public List<EntityType> Attachments;
    }
}

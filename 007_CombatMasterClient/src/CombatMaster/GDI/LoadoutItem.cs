using System.Collections.Generic;
using Newtonsoft.Json;

namespace CombatMaster.GDI
{
    /// <summary>
    /// What a loadout slot holds: the item and the attachments put on it (one per attachment slot)
    /// </summary>
    [JsonObject(MemberSerialization.Fields)]
    public struct LoadoutItem
    {
        [JsonProperty] public EntityType Item;
        [JsonProperty] public List<EntityType> Attachments;
    }
}

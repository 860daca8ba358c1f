/*
 * Looks up emblem and battle pass data in GameBins and checks the local profile's emblem ownership
 * and equipment.
 */
using System.Collections.Generic;
using System.Linq;
using CombatMaster.Client.WebApiControllers.Features.Profile;
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;

namespace CombatMaster.View
{
    public static class EntityHelper
    {
        /// <summary>
        /// Rebuilt on every access, and ToDictionary throws if two emblem infos share a Type.
        /// </summary>
        public static IReadOnlyDictionary<EntityType, EmblemInfo> _emblemInfos =>
            GameBins.Entities.Character.Infos.OfType<EmblemInfo>().ToDictionary(info => info.Type);

        /// <summary>
        /// Returns the first battle pass holding a loot item of this entity type, or the default
        /// EntityType when none matches.
        /// </summary>
        public static EntityType GetBattlepass(this EntityType entity) =>
            GameBins.Entities.Loot.Infos.OfType<BattlePassInfo>()
                .FirstOrDefault(pass => pass.AllBattlePassItems.Any(item => item.LootItems?.Any(loot => loot.EntityType == entity) == true))?.Type ?? default;

        /// <summary>
        /// Sets isAvailable when the emblem is among the bought ones; the result says whether it is
        /// the equipped emblem.
        /// </summary>
        public static bool IsEquipped(this EntityType emblem, out bool isAvailable)
        {
            var character = LocalProfileController.Instance.Profile.Sure().Raw.Character;
            isAvailable = character._boughtEmblems?.Contains(emblem) == true;
            return character._equippedEmblem == emblem;
        }
    }
}

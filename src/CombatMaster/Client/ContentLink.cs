/*
 * Exposes a chain of shared instances, ContentLink.Instance.Generator.BattlePassGenerator, that
 * ends in a lookup in the GameBins entity runtime.
 */
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;

namespace CombatMaster.Client
{
    public class ContentLink
    {
        public static ContentLink Instance { get; } = new ContentLink();

        public ContentGenerator Generator { get; } = new ContentGenerator();

        public class ContentGenerator
        {
            public BattlePassGenerator BattlePassGenerator { get; } = new BattlePassGenerator();
        }

        public class BattlePassGenerator
        {
            /// <summary>
            /// This is an explicit cast, so an id that names an entity of another type throws
            /// InvalidCastException instead of returning null.
            /// </summary>
            public BattlePassInfo GetBattlePass(EntityType battlePassId) => (BattlePassInfo)GameBins.Entities.GetInfo(battlePassId);
        }
    }
}

using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;

namespace CombatMaster.Client
{
    /// <summary>
    /// Where the client reaches the content made from the loaded game data
    /// </summary>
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
            /// The battle pass of the id in the game data; KeyNotFoundException if the data has none
            /// </summary>
            public BattlePassInfo GetBattlePass(EntityType battlePassId) => (BattlePassInfo)GameBins.Entities.GetInfo(battlePassId);
        }
    }
}

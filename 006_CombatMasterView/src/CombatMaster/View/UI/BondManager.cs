using Cysharp.Threading.Tasks;

namespace CombatMaster.View.UI
{
    /// <summary>Upgrades the player's bond after a battle pass purchase (silver, gold, platinum).</summary>
    public class BondManager
    {
        public static readonly BondManager Instance = new();

        public UniTask BondUpgradeToSilver() => UniTask.CompletedTask;

        public UniTask BondUpgradeToGold() => UniTask.CompletedTask;

        public UniTask BondUpgradeToPlatin() => UniTask.CompletedTask;
    }
}

/*
 * Offers three bond upgrade calls, each returning an already completed UniTask, so awaiting one
 * continues immediately.
 */
using Cysharp.Threading.Tasks;

namespace CombatMaster.View.UI
{
    public class BondManager
    {
        public static readonly BondManager Instance = new();

        public UniTask BondUpgradeToSilver() => UniTask.CompletedTask;

        public UniTask BondUpgradeToGold() => UniTask.CompletedTask;

        public UniTask BondUpgradeToPlatin() => UniTask.CompletedTask;
    }
}

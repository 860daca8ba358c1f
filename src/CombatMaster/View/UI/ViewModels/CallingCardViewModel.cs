/*
 * Builds calling card data from the PlayerRoot on the same object: a preset holding the player's
 * name, and statistics derived from kills and deaths.
 */
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    public class CallingCardViewModel : APropertyBindableBehaviour
    {
        public GamePlatformType EntityPlatform;

        private PlayerRoot Player => GetComponent<PlayerRoot>();

        public PresetData EditablePresetData => new(Player?.Info?.Name);

        public StatisticData Statistic
        {
            get
            {
                var info = Player?.Info;
                // Score is kills times the configured base kill value, so 5 kills at 100 give 500.
                // With no player or no info, all three values are 0.
                return info != null ? new(info.Kills, info.Kills * GameBins.Entities.BattleInfo.BaseKill, info.Deaths) : new(0, 0, 0);
            }
        }

        public record PresetData(string Nickname);

        public record StatisticData(int Kills, int Score, int Deaths);
    }
}

/*
 * Feeds two bindable stats to a watch face from the stat sheet of the player view behind the
 * parent wristband. Headshot percent is recomputed only when the wristband raises its
 * toggle-refresh event, and kills per death every frame; either update is skipped when any link in
 * that chain is null.
 */
namespace CombatMaster.View
{
    using System;
    using Telnovik.Binding;
    using Telnovik.UI;
    using Battle;
    using TMPro;
    using Telnovik.Utils;
    using CombatMaster.Battle.Gameplay;

    public class WatchFaceKillPerDeathViewModel : APropertyBindableBehaviour
    {
        [Bindable]
        private float KillsPerDeath { get; set; }

        [Bindable]
        private int HeadshotPercent { get; set; }

        /// <summary>
        /// Found in OnEnable; OnDisable unsubscribes, keeping one subscription per enable.
        /// </summary>
        private WatchesWristbandView watches;
        private void OnEnable()
        {
            watches = this.GetComponentInParent<WatchesWristbandView>();
            watches.OnWristbandToggleRefresh += HandleWristBandRefresh;
        }

        private void OnDisable()
        {
            if (watches != null)
                watches.OnWristbandToggleRefresh -= HandleWristBandRefresh;
        }

        private void HandleWristBandRefresh()
        {
            if (watches != null && watches.GetPlayerRoot() != null
                && watches.GetPlayerRoot().GetView() != null)
            {
                var stats = watches.GetPlayerRoot().GetView().GetCurrentStatSheet();
                if (stats != null)
                {
                    // Truncates: 3 headshots and 5 bodyshots give 37.5, shown as 37; zero
                    // headshots returns 0 before dividing.
                    HeadshotPercent = stats.HeadshotsCount == 0 ? 0 : (int)((float)stats.HeadshotsCount / (stats.HeadshotsCount + stats.BodyshotsCount) * 100);
                }
            }
        }

        void Update()
        {
            if (watches != null && watches.GetPlayerRoot() != null
                && watches.GetPlayerRoot().GetView() != null)
            {
                var stats = watches.GetPlayerRoot().GetView().GetCurrentStatSheet();
                if (stats != null)
                {
                    // With no deaths the ratio is the kill count: 4 kills and 0 deaths give 4,
                    // while 7 kills and 3 deaths give 2.33.
                    if (stats.NumDeath > 0 && stats.NumKills > 0)
                        KillsPerDeath = (float)Math.Round((float)stats.NumKills / stats.NumDeath, 2);
                    else if (stats.NumKills > 0)
                        KillsPerDeath = stats.NumKills;
                    else if (stats.NumDeath > 0)
                        KillsPerDeath = 0;
                    else
                        KillsPerDeath = 0;
                }
            }
        }
    }

}

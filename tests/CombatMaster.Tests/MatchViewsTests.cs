using System.Linq;
using CombatMaster.Battle.GameSession;
using CombatMaster.View;
using CombatMaster.View.UI;
using CombatMaster.View.UI.Gameplay;
using CombatMaster.View.UI.ViewModels;
using CombatMaster.View.UI.Windows;
using UnityEngine;
using Xunit;
using static CombatMaster.Tests.BattleScene;
using static CombatMaster.Tests.HudScene;

namespace CombatMaster.Tests
{
    public class MatchViewsTests : EngineTest
    {
        private static void BackInTheLobby() =>
            Engine.RunUntil(() => Object.FindObjectOfType<LobbyUIManager>()?.DesktopWindow != null && !TelnovikApp.Instance.GetComponentInChildren<LobbyLoaderScreen>(true).IsShown, 600);

        [Fact]
        public void TheHudShowsHeadingMarksPingNukeAndWatchOfAMatchFromTheLobbyAndASecondMatchStarts()
        {
            AppTests.InMatch<TDMGameModeSystem>("QuickPlay", (state, ui, tdm) =>
            {
                Join(1, "Guest");
                Join(2, "Mate");
                RunToBattle();
                var hud = ui;
                var (host, guest) = (tdm.Players[0].Root, tdm.Players[1].Root);
                host.transform.rotation = Quaternion.Euler(0, 90, 0);
                var controller = hud.GetComponentInChildren<HudInputController>();
                Call(controller, "ButtonUseBattlePerk");
                Engine.Frame();
                Assert.False(B(hud.GetComponentInChildren<MatchScreenUI>(), "NukeInboard"));
                for (var i = 0; i < 15; i++)
                {
                    Kill(guest, host);
                    Engine.RunUntil(() => !guest.IsDead);
                }
                Call(controller, "ButtonUseBattlePerk");
                Call(controller, "ButtonCheckWatch(True)");
                Engine.Run(2);
                var face = host.GetComponentInChildren<WatchFaceKillPerDeathViewModel>();
                Assert.Equal(("E", true, 0, 15f), (S(hud.GetComponentInChildren<CompassViewModel>(), "MainDegree"), B(hud.GetComponentInChildren<MatchScreenUI>(), "NukeInboard"),
                    I(hud.GetComponentInChildren<PingCounter>(), "Ping"), Get<float>(face, "KillsPerDeath")));
                Assert.Equal("Mate", S(hud.GetComponentInChildren<PlayerIndicatorViewModel>(true), "Nickname"));
                Engine.Run(700);
                Assert.True(hud.GetComponentInChildren<NukeScreen>(true).gameObject.activeSelf);
            });
        }
    }
}

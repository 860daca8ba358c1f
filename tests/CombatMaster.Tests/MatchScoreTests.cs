/*
 * Follows the gulag screen of a four-player battle royale. Everyone enters, the duel countdown
 * gives way to overtime, and the duel ends. A second test checks that a desktop workout report's
 * score line uses the mouse prompts.
 */
using CombatMaster.Battle.GameSession;
using CombatMaster.View.UI.Gameplay;
using UnityEngine;
using Xunit;
using static CombatMaster.Tests.BattleScene;
using static CombatMaster.Tests.HudScene;

namespace CombatMaster.Tests
{
    public class MatchScoreTests : EngineTest
    {
        [Fact]
        public void GulagViewShowsTheDuelAndTheNextOne()
        {
            var br = StartMatch<BRGameModeSystem>("Match:0:5", 3);
            var view = Open().GetComponentInChildren<GulagViewModel>();
            RunToBattle();
            var players = view.GetComponentsInChildren<BRPlayerStatsViewModel>();
            var next = view.transform.Find("Next").gameObject;
            var gulag = br.Gulag;
            Assert.False(B(view, "IsGulagActive"));
            foreach (var player in br.Players)
                gulag.Enter(player);
            Assert.True(B(view, "IsGulagActive") && B(view, "IsPlayerInGulagDuel") && B(view, "IsShowDuelCountDown") && next.activeSelf);
            Assert.Equal((4, "Host", "Guest1", "Guest2", "Guest3"), (I(view, "PlayersInGulag"), S(players[0], "Nickname"), S(players[1], "Nickname"),
                S(players[2], "Nickname"), S(players[3], "Nickname")));
            // Once the duel reaches overtime, the countdown flag is expected off.
            Engine.RunUntil(() => B(view, "IsOvertimeDuel"));
            Assert.False(B(view, "IsShowDuelCountDown"));
            // Ending the duel removes Host and Guest1 from the list. Two players remain with
            // Guest2 first, and Next is hidden.
            gulag.EndDuel();
            Assert.Equal((2, "Guest2", false, false), (I(view, "PlayersInGulag"), S(players[0], "Nickname"), B(view, "IsPlayerInGulagDuel"), next.activeSelf));
        }

        [Fact]
        public void TheReportsScoreLinesOnADesktopShowTheMousesPrompts() =>
            AppTests.InMatch<WorkoutGameModeSystem>("WorkoutPlay", (state, ui, workout) =>
            {
                // The workout ends without input; up to 20000 frames run until the report opens.
                Assert.True(Engine.RunUntil(() => ui.GetComponentInChildren<CombatMaster.View.UI.Windows.AfterActionReportWindow>() is { IsOpened: true }, 20000));
                Assert.Equal("Mouse", S(ui.GetComponentInChildren<CombatMaster.View.UI.ViewModels.PlayerScoreLineViewModel>(), "InputType"));
            });
    }
}

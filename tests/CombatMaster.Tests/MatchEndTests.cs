using CombatMaster.Battle.GameSession;
using CombatMaster.View.UI;
using CombatMaster.View.UI.ViewModels;
using Photon.Bolt;
using UnityEngine;
using Xunit;
using static CombatMaster.Tests.BattleScene;
using static CombatMaster.Tests.HudScene;

namespace CombatMaster.Tests
{
    public class MatchEndTests : EngineTest
    {
        [Fact]
        public void TdmSummaryShowsTheWin()
        {
            var tdm = StartMatch<TDMGameModeSystem>();
            Join(1, "Guest");
            tdm.Cvars.ScoreLimit = 2;
            RunToBattle();
            var (host, guest) = (tdm.Players[0].Root, tdm.Players[1].Root);
            Kill(guest, host);
            Engine.RunUntil(() => !guest.IsDead);
            Kill(guest, host);
            Engine.RunUntil(() => Session<ITDMGameModeDataState>().Phase > CombatMaster.Battle.RoundPhase.BattlePlay);
            var window = Summary<TDMBattleSummaryWindow>();
            Assert.True(B(window, "IsWinState(Victory)") && B(window, "IsResult(ScoreLimitReached)") && B(window, "BlueWins"));
            Assert.Equal((2, 0), (I(window, "PlayerTeamKills"), I(window, "EnemyTeamKills")));
        }

        [Fact]
        public void DsSummaryShowsTheSlayersWin()
        {
            var ds = StartMatch<DSGameModeSystem>();
            Join(1, "Guest");
            RunToBattle();
            Kill(ds.Players[1].Root, ds.Players[0].Root);
            Engine.Run(5);
            var window = Summary<DsBattleSummaryWindow>();
            Assert.True(B(window, "IsSlayersWin") && B(window, "IsPlayerSlayer") && B(window, "IsResult(AllDemonsAreRevived)"));
        }
    }
}

using System.Linq;
using CombatMaster.Battle;
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay.Player;
using Photon.Bolt;
using Photon.Bolt.LagCompensation;
using UnityEngine;
using Xunit;
using static CombatMaster.Tests.BattleScene;

namespace CombatMaster.Tests
{
    public class BattleModeTests : EngineTest
    {
        private class Listener : IMatchFinishGlobalEventListener, IBattleHighlightGlobalEventListener
        {
            public MatchFinishGlobalEvent Finish;
            public BattleHighlightGlobalEvent Highlight;
            public void OnEvent(MatchFinishGlobalEvent evnt) => Finish = evnt;
            public void OnEvent(BattleHighlightGlobalEvent evnt) => Highlight = evnt;
        }

        private static void Kill(PlayerBaseInfo victim, PlayerBaseInfo killer) =>
            victim.Root.TakeDamage(killer.Root.entity, null, BoltHitboxType.Body, default, Quadania.DamageType.Shoot, default, 1000);

        [Fact]
        public void TeamDeathmatchConnectsSpawnsAndWalksItsRoundToTheMatchEnd()
        {
            BaseGameModeSystem started = null;
            void OnStarted(BaseGameModeSystem system) => started = system;
            BaseGameModeSystem.Started += OnStarted;
            var tdm = StartMatch<TDMGameModeSystem>();
            BaseGameModeSystem.Started -= OnStarted;
            var listener = new Listener();
            BoltNetwork.AddGlobalEventListener(listener);
            Assert.Same(tdm, started);
            Assert.NotNull(Join(1, "Guest"));
            var (host, guest) = (tdm.Players[0], tdm.Players[1]);
            Assert.Equal((1, 2), (host.TeamId, guest.TeamId));

            Engine.Run(2);
            Assert.Equal(RoundPhase.Prepare, Session<ITDMGameModeDataState>().Phase);
            Assert.True(host.Root.Movement.Freeze);
            Assert.Equal((new Vector3(-20, 0, 0), new Vector3(20, 0, 0)), (host.Root.transform.position, guest.Root.transform.position));

            RunToBattle();
            Assert.False(host.Root.Movement.Freeze);
            Kill(guest, host);
            Engine.Frame();
            Assert.Equal((1, 0), (Session<ITDMGameModeDataState>().BlueTeamKills, Session<ITDMGameModeDataState>().RedTeamKills));
            Engine.Run(200);
            Assert.False(guest.Root.IsDead);
            Assert.True(Engine.RunUntil(() => listener.Finish != null, 20000));
            Assert.Equal(1, listener.Finish.WinnerTeam);
            Assert.Equal(RoundPhase.Done, Session<ITDMGameModeDataState>().Phase);
        }

        [Fact]
        public void ATeamKillScoresNothing()
        {
            var tdm = StartMatch<TDMGameModeSystem>();
            Join(1, "Guest");
            Join(2, "Mate");
            var listener = new Listener();
            BoltNetwork.AddGlobalEventListener(listener);
            RunToBattle();
            var (host, mate) = (tdm.Players[0], tdm.Players[2]);
            Assert.Equal(host.TeamId, mate.TeamId);
            Kill(mate, host);
            Engine.Frame();
            Assert.Equal((0, 1, null), (host.Kills, mate.Deaths, listener.Highlight));
            Assert.Equal((0, 0), (Session<ITDMGameModeDataState>().BlueTeamKills, Session<ITDMGameModeDataState>().RedTeamKills));
        }

        [Fact]
        public void RefusesATakenIdAndLetsADisconnectedPlayerBackWithItsTeamAndScore()
        {
            var tdm = StartMatch<TDMGameModeSystem>();
            var guest = Join(1, "Guest");
            Assert.Null(Join(1, "Impostor"));
            tdm.Players[1].Kills = 3;
            guest.Disconnect();
            Assert.Single(tdm.Players);
            Assert.Null(Join(1, "Impostor"));
            Assert.NotNull(Join(1, "Guest"));
            Assert.Equal((2, 3), (tdm.Players[1].TeamId, tdm.Players[1].Kills));
        }

        [Fact]
        public void SearchAndDestroyGivesEachRoundToTheTeamLeftStandingUntilOneWinsTheMatch()
        {
            var snd = StartMatch<SNDGameModeSystem>();
            var listener = new Listener();
            BoltNetwork.AddGlobalEventListener(listener);
            Join(1, "Guest");
            var changes = 0;
            snd.Model.FieldChanged += () => changes++;
            for (var round = 1; round <= 4; round++)
            {
                RunToBattle();
                Assert.Equal(1, snd.Model.GetAliveCount(ePlayerTeam.Enemy));
                Kill(snd.Players[1], snd.Players[0]);
                Engine.Frame();
                Assert.Equal(0, snd.Model.GetAliveCount(ePlayerTeam.Enemy));
                Assert.True(snd.Players[1].Root.IsDead);
                Engine.RunUntil(() => snd.Model.RoundState == eRoundState.End);
                Assert.Equal(round, Session<ISNDGameModeDataState>().BlueTeamWins);
            }
            Engine.Run(200);
            Assert.Equal(1, listener.Finish.WinnerTeam);
            Assert.True(changes >= 8);
        }

        [Fact]
        public void BattleRoyalePlayersDropFromTheSkyGoDownThenDieAndDoNotComeBack()
        {
            var br = StartMatch<BRGameModeSystem>();
            Join(1, "Guest");
            Assert.Equal(new Vector3(0, 300, 0), br.Players[1].Root.transform.position);
            RunToBattle();
            var (host, guest) = (br.Players[0], br.Players[1]);
            Kill(guest, host);
            Assert.True(guest.Root.IsDowned);
            Assert.Equal(30, guest.Root.Health.Current);
            Kill(guest, host);
            Assert.True(guest.Root.IsDead);
            Engine.Frame();
            Assert.Equal(0, Session<IBRGameModeDataState>().PlayersInHelicopter);
            Engine.Run(300);
            Assert.True(guest.Root.IsDead);
            Assert.Equal(RoundPhase.Done, Session<IBRGameModeDataState>().Phase);
        }
    }
}

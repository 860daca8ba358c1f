/*
 * Plays whole matches through the shared BattleScene and HudScene helpers to test team deathmatch,
 * search and destroy, and battle royale rules. Each test starts a mode system, adds players with
 * Join and advances frames with the engine. It reads results from the synced session state, the
 * mode's model, or a Listener registered for global events. Kills go through HudScene.Kill, and
 * several asserts depend on exact spawn and gulag positions.
 */
using System.Linq;
using CombatMaster.Battle;
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.View.UI.Gameplay;
using Photon.Bolt;
using UnityEngine;
using Xunit;
using static CombatMaster.Tests.BattleScene;
using static CombatMaster.Tests.HudScene;

namespace CombatMaster.Tests
{
    public class BattleModeTests : EngineTest
    {
        /// <summary>
        /// Keeps only the latest event of each kind. A field stays null until its event arrives,
        /// which lets the team-kill test assert that no highlight was raised.
        /// </summary>
        private class Listener : IMatchFinishGlobalEventListener, IBattleHighlightGlobalEventListener, IUseBattlePerkGlobalEventListener
        {
            public MatchFinishGlobalEvent Finish;
            public BattleHighlightGlobalEvent Highlight;
            public UseBattlePerkGlobalEvent Perk;
            public void OnEvent(MatchFinishGlobalEvent evnt) => Finish = evnt;
            public void OnEvent(BattleHighlightGlobalEvent evnt) => Highlight = evnt;
            public void OnEvent(UseBattlePerkGlobalEvent evnt) => Perk = evnt;
        }

        /// <summary>
        /// Adapts player info records to the kill helper, which takes player roots.
        /// </summary>
        private static void Kill(PlayerBaseInfo victim, PlayerBaseInfo killer) => HudScene.Kill(victim.Root, killer.Root);

        [Fact]
        public void TeamDeathmatchConnectsSpawnsAndWalksItsRoundToTheMatchEnd()
        {
            BaseGameModeSystem started = null;
            void OnStarted(BaseGameModeSystem system) => started = system;
            // Started is static, so the handler is removed right after StartMatch. Left
            // subscribed, it would capture later tests' systems.
            BaseGameModeSystem.Started += OnStarted;
            var tdm = StartMatch<TDMGameModeSystem>();
            BaseGameModeSystem.Started -= OnStarted;
            var listener = new Listener();
            BoltNetwork.AddGlobalEventListener(listener);
            Assert.Same(tdm, started);
            Assert.NotNull(Join(1, "Guest"));
            var host = tdm.Players[0];
            var guest = tdm.Players[1];
            Assert.Equal((1, 2), (host.TeamId, guest.TeamId));

            Engine.Run(2);
            // Two frames in, the round is in Prepare and the host is frozen at its team spawn,
            // with the teams 40 apart on x.
            Assert.Equal(RoundPhase.Prepare, Session<ITDMGameModeDataState>().Phase);
            Assert.True(host.Root.Movement.Freeze);
            Assert.Equal((new Vector3(-20, 0, 0), new Vector3(20, 0, 0)), (host.Root.transform.position, guest.Root.transform.position));

            RunToBattle();
            Assert.False(host.Root.Movement.Freeze);
            Kill(guest, host);
            Engine.Frame();
            Assert.Equal((1, 0), (Session<ITDMGameModeDataState>().BlueTeamKills, Session<ITDMGameModeDataState>().RedTeamKills));
            // Setting the streak to the perk's activation threshold and pressing the perk button
            // should fire the perk event for the host and reset its streak to 0.
            host.KillStreak = host.Perk.KillStreakForActivate;
            host.Root.GameSession.InputController.IsBattlePerkButtonPressed = true;
            Engine.Frame();
            Assert.Equal((host.Root.entity.NetworkId, 0), (listener.Perk.Player, host.KillStreak));
            // After 200 frames the guest has respawned. The match then ends by itself within 20000
            // frames, with team 1 as winner.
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
            var host = tdm.Players[0];
            var mate = tdm.Players[2];
            Assert.Equal(host.TeamId, mate.TeamId);
            // The third player shares the host's team, as asserted above. The kill still counts a
            // death for the mate but adds no kill, highlight or team score.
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
            // Id 1 is refused while taken, and after the disconnect it is still refused for a
            // different name. The returning "Guest" gets back its team 2 and its 3 kills.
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
            // Counts model change notifications. Four rounds are expected to raise at least eight.
            snd.Model.FieldChanged += () => changes++;
            // In each round the only enemy dies, the alive count drops to 0 and the round ends.
            // Blue wins then equal the round number, and after four rounds the match finishes with
            // team 1 winning.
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

        private static ISNDGameModeDataState SndState => Session<ISNDGameModeDataState>();

        [Fact]
        public void SearchAndDestroyBombPlantedInAZoneExplodesForTheAttackers()
        {
            var (snd, _, guest) = Duel<SNDGameModeSystem>("Match:0:2");
            Engine.Frame();
            Assert.Same(snd.Players[1], snd.BombCarrier);
            // Holding plant at its starting position for 300 frames plants nothing and leaves the
            // round in BattlePlay. Once moved to (0,0,20), the guest plants at site A within 200
            // frames, the bomb activates and its sound plays.
            guest.GameSession.InputController.IsBombPlantOrDefuseActive = true;
            Engine.Run(300);
            Assert.Equal((BombPlantSite.None, RoundPhase.BattlePlay, false), (SndState.PlantSite, SndState.Phase, guest.CharacterBomb.IsBombPlantingOrDefusing));
            guest.transform.position = new Vector3(0, 0, 20);
            Engine.Run(200);
            var bomb = Object.FindObjectOfType<CombatMaster.View.Battle.SndBomb>();
            Assert.Equal((BombPlantSite.Plant_A, RoundPhase.BombPlanted, true, true), (SndState.PlantSite, SndState.Phase, bomb.IsActive, bomb.GetComponent<AudioSource>().isPlaying));
            // Right after the plant, 40 to 45 s remain on the round. After 40 s of frames the bomb
            // has not yet gone off. When the round ends, the red side takes it 1 to 0.
            Assert.InRange(snd.Model.RoundTimeLeft.TotalSeconds, 40, 45);
            Engine.Run(40 * 60);
            Assert.Equal(RoundPhase.BombPlanted, SndState.Phase);
            Engine.RunUntil(() => SndState.Phase == RoundPhase.Done);
            Assert.Equal((0, 1), (SndState.BlueTeamWins, SndState.RedTeamWins));
        }

        [Fact]
        public void SearchAndDestroyBombDroppedByAFallenCarrierGoesWithTheNextAttacker()
        {
            var snd = StartMatch<SNDGameModeSystem>("Match:0:2", 3);
            RunToBattle();
            Engine.Frame();
            var carrier = snd.BombCarrier;
            var next = snd.Players.Find(p => p.TeamId == 2 && p != carrier);
            // Both attackers are placed at (5,0,0) before the carrier dies. Two frames later the
            // other attacker is the carrier, and the bomb sits at its position.
            carrier.Root.transform.position = next.Root.transform.position = new Vector3(5, 0, 0);
            Kill(carrier, snd.Players[0]);
            Engine.Run(2);
            Assert.Same(next, snd.BombCarrier);
            Assert.Equal(next.Root.transform.position, Object.FindObjectOfType<CombatMaster.View.Battle.SndBomb>().transform.position);
        }

        [Fact]
        public void SearchAndDestroyDefenderDefusesThePlantedBombFromTheHud()
        {
            var snd = StartMatch<SNDGameModeSystem>("Match:0:2", 1);
            var controller = Open().GetComponentInChildren<HudInputController>();
            RunToBattle();
            Engine.Frame();
            var host = snd.Players[0].Root;
            var guest = snd.Players[1].Root;
            // Planting from (0,0,-20) is reported by the model as point B.
            guest.transform.position = new Vector3(0, 0, -20);
            guest.GameSession.InputController.IsBombPlantOrDefuseActive = true;
            Engine.RunUntil(() => SndState.Phase == RoundPhase.BombPlanted);
            Assert.Equal(ePlantPoint.B, snd.Model.PlantPoint);
            var defuses = 0;
            host.Arming.OnStartDefuseBomb.Subscribe(() => defuses++);
            // The host stands 1 from the plant and presses the HUD defuse button. The HUD flags
            // then show defusing, the defuse completes within 400 frames, and the defenders win
            // with one defuse start counted.
            host.transform.position = new Vector3(1, 0, -20);
            Call(controller, "ButtonPlantOrDefuseBomb(True)");
            Engine.Run(2);
            Assert.True(B(controller, "ShowBombPlantOrDefuse") && B(controller, "IsDefuseBomb") && B(controller, "IsBombPlantingOrDefusing"));
            Assert.True(Engine.RunUntil(() => SndState.Phase == RoundPhase.BombDefused, 400));
            Engine.RunUntil(() => SndState.Phase == RoundPhase.Done);
            Assert.Equal((1, 0, 1), (SndState.BlueTeamWins, SndState.RedTeamWins, defuses));
        }

        [Fact]
        public void BattleRoyalePlayerKilledOnceWinsAGulagDuelAndDropsBackIn()
        {
            var br = StartMatch<BRGameModeSystem>("Match:0:5", 3);
            var gulag = Open().GetComponentInChildren<GulagViewModel>();
            // The guest starts at the sky spawn height of 300.
            Assert.Equal(new Vector3(0, 300, 0), br.Players[1].Root.transform.position);
            RunToBattle();
            var host = br.Players[0];
            var guest = br.Players[1];
            var third = br.Players[3];
            // The first kill only downs the host, leaving 30 health, and the second kills it.
            // After 200 frames the host is alive in the gulag at (100,0,0), alone, with one round
            // until a duel.
            Kill(host, third);
            Assert.True(host.Root.IsDowned);
            Assert.Equal(30, host.Root.Health.Current);
            Kill(host, third);
            Assert.True(host.Root.IsDead);
            Engine.Run(200);
            Assert.Equal((false, new Vector3(100, 0, 0), 1, 1), (host.Root.IsDead, host.Root.transform.position, I(gulag, "PlayersInGulag"), I(gulag, "PlayerRoundsUntilDuel")));
            // Killing the guest twice sends it to the gulag as well. The pair move to the duel
            // spots (100,0,20) and (100,0,40), while two survivors remain outside in BattlePlay.
            Kill(guest, third);
            Kill(guest, third);
            Engine.Run(200);
            Assert.Equal((new Vector3(100, 0, 20), new Vector3(100, 0, 40), true), (host.Root.transform.position, guest.Root.transform.position, B(gulag, "IsPlayerInGulagDuel")));
            Assert.Equal((2, RoundPhase.BattlePlay), (Session<IBRGameModeDataState>().Survivors, Session<IBRGameModeDataState>().Phase));
            // The host wins the duel, dropping back at the sky spawn alive with the gulag closed.
            // After its next death and 300 frames, both host and guest stay dead, survivors remain
            // 2 and nobody is in the helicopter.
            Kill(guest, host);
            Kill(guest, host);
            Assert.Equal((new Vector3(0, 300, 0), false, false), (host.Root.transform.position, host.Root.IsDead, B(gulag, "IsGulagActive")));
            Kill(host, third);
            Kill(host, third);
            Engine.Run(300);
            Assert.True(guest.Root.IsDead && host.Root.IsDead);
            Assert.Equal((2, 0), (Session<IBRGameModeDataState>().Survivors, Session<IBRGameModeDataState>().PlayersInHelicopter));
        }

        [Fact]
        public void BattleRoyaleGulagDuelNobodyWinsEndsAfterItsOvertimeWithBothOutAndTheNextPairDuels()
        {
            var br = StartMatch<BRGameModeSystem>("Match:0:5", 5);
            var gulag = Open().GetComponentInChildren<GulagViewModel>();
            RunToBattle();
            // The last of six players kills each of the first four twice, filling the gulag with
            // four. Players 0 and 1 duel first.
            foreach (var player in br.Players.Take(4))
            {
                Kill(player, br.Players[5]);
                Kill(player, br.Players[5]);
            }
            Engine.Run(200);
            var (first, second) = (br.Players[0], br.Players[1]);
            Assert.Equal((4, first, second), (I(gulag, "PlayersInGulag"), br.Gulag.CurrentDuel.PlayerA, br.Gulag.CurrentDuel.PlayerB));
            // After 39 s the duel is in overtime with both still alive. Two more seconds end it
            // with both dead, and players 2 and 3 move to the duel spots as the next pair.
            Engine.Run(60 * 39);
            Assert.Equal((true, first, false), (B(gulag, "IsOvertimeDuel"), br.Gulag.CurrentDuel.PlayerA, first.Root.IsDead));
            Engine.Run(60 * 2);
            Assert.True(first.Root.IsDead && second.Root.IsDead);
            Assert.Equal((2, br.Players[2], br.Players[3]), (I(gulag, "PlayersInGulag"), br.Gulag.CurrentDuel.PlayerA, br.Gulag.CurrentDuel.PlayerB));
            Assert.Equal((new Vector3(100, 0, 20), new Vector3(100, 0, 40)), (br.Players[2].Root.transform.position, br.Players[3].Root.transform.position));
            Assert.Equal((2, RoundPhase.BattlePlay), (Session<IBRGameModeDataState>().Survivors, Session<IBRGameModeDataState>().Phase));
        }
    }
}

using System;
using System.Collections.Generic;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using Photon.Bolt;
using UdpKit;
using UnityEngine;

namespace CombatMaster.Battle.GameSession
{
    public enum eRoundState { Prepare, Play, End }

    public enum ePlantPoint { None, A, B }

    /// <summary>A team as the local player sees it.</summary>
    public enum ePlayerTeam { Player, Enemy }

    public enum RuleStateFlag { HaveBomb }

    /// <summary>
    /// Search and destroy: rounds of one life each; a round goes to the team left standing (to the defenders, team 1,
    /// when the time is up) and the first team to the rounds to win takes the match
    /// </summary>
    public class SNDGameModeSystem : BaseGameModeSystem<ISNDGameModeDataState>
    {
        public class DataState : GameModeState, ISNDGameModeDataState
        {
            public int BlueTeamWins { get; set; }
            public int RedTeamWins { get; set; }
            public BombPlantSite PlantSite { get; set; }

            public override void Read(UdpPacket packet)
            {
                base.Read(packet);
                BlueTeamWins = packet.ReadInt();
                RedTeamWins = packet.ReadInt();
                PlantSite = (BombPlantSite)packet.ReadInt();
            }

            public override void Write(UdpPacket packet)
            {
                base.Write(packet);
                packet.WriteInt(BlueTeamWins);
                packet.WriteInt(RedTeamWins);
                packet.WriteInt((int)PlantSite);
            }
        }

        /// <summary>What the HUD shows of the round, seen from the local player's team; FieldChanged when it changes.</summary>
        public class SNDModel
        {
            private readonly SNDGameModeSystem _system;

            internal SNDModel(SNDGameModeSystem system) => _system = system;

            public event Action FieldChanged;
            public eRoundState RoundState { get; private set; }
            public TimeSpan RoundTimeLeft => TimeSpan.FromSeconds(_system.MatchInfo != null ? _system.RoundTimeLeft : 0f);
            public ePlantPoint PlantPoint => (ePlantPoint)_system.State.PlantSite;
            public readonly HashSet<RuleStateFlag> StateFlags = new();

            private int LocalTeam => _system.Players.Find(p => p.IsLocal)?.TeamId ?? 1;

            public int GetAliveCount(ePlayerTeam team) => _system.AliveCount(team == ePlayerTeam.Player ? LocalTeam : 3 - LocalTeam);

            internal void Update(RoundPhase phase)
            {
                var state = phase switch { RoundPhase.Prepare => eRoundState.Prepare, RoundPhase.Done => eRoundState.End, _ => eRoundState.Play };
                var alive = (GetAliveCount(ePlayerTeam.Player), GetAliveCount(ePlayerTeam.Enemy));
                if (state == RoundState && alive == _alive)
                    return;
                (RoundState, _alive) = (state, alive);
                FieldChanged?.Invoke();
            }

            private (int, int) _alive;
        }

        public SNDModel Model { get; }

        public SNDMatchInfoExt MatchInfoExt => MatchInfo?.Extension as SNDMatchInfoExt;

        public override ISNDGameModeDataState State { get; } = new DataState();

        public SNDGameModeSystem() => Model = new SNDModel(this);

        protected override bool IsRoundOver => AliveCount(1) == 0 || AliveCount(2) == 0;

        protected override bool IsMatchOver => Math.Max(State.BlueTeamWins, State.RedTeamWins) >= cvars.RoundsToWin;

        protected override int WinnerTeam => State.BlueTeamWins > State.RedTeamWins ? 1 : 2;

        private void Awake()
        {
            ruleSet = new PlayerRuleSet { CanRespawn = false };
            cvars.RoundsToWin = 4;
            cvars.MinPlayersToStart = 2;
        }

        protected override (Vector3, Quaternion) GetSpawnPositionAndRotation(PlayerBaseInfo player, bool usePriorityPoints = false)
        {
            var map = MapLevelDesign.Instance.SNDMapLevelDesign;
            return PoseOf(MapLevelDesign.ChooseSpawnPoint(player.TeamId == 1 ? map.FirstTeamSpawnPoints : map.SecondTeamSpawnPoints, EnemyPositions(player), usePriorityPoints));
        }

        protected override RoundPhase OnRoundEnding(bool enteringState)
        {
            if (enteringState)
            {
                if (AliveCount(1) > 0)
                    State.BlueTeamWins++;
                else
                    State.RedTeamWins++;
            }
            return base.OnRoundEnding(enteringState);
        }

        public override void SimulateController()
        {
            base.SimulateController();
            Model.Update(CurrentRoundPhase);
        }
    }
}

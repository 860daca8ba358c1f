/*
 * Search-and-destroy over several rounds. A team 2 player picks up the bomb within 2 units,
 * carries it, and plants it by holding the input for 3 s inside zone A or B. Team 1 defuses by
 * holding for 5 s beside the planted bomb before its timer runs out. A round ends on a team 1
 * wipe, a team 2 wipe before a plant, a defuse or an explosion, and four round wins take the
 * match. SNDModel mirrors this for listeners and raises FieldChanged only on change.
 */
using System;
using System.Collections.Generic;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using CombatMaster.View.Battle;
using Photon.Bolt;
using UdpKit;
using UnityEngine;

namespace CombatMaster.Battle.GameSession
{
    /// <summary>
    /// Coarse round state exposed by SNDModel, mapped from RoundPhase in Update.
    /// </summary>
    public enum eRoundState { Prepare, Play, End }

    /// <summary>
    /// Must share numeric values with BombPlantSite, since PlantPoint casts one to the other.
    /// </summary>
    public enum ePlantPoint { None, A, B }

    /// <summary>
    /// Teams relative to the local player, resolved in GetAliveCount.
    /// </summary>
    public enum ePlayerTeam { Player, Enemy }

    public enum RuleStateFlag { HaveBomb }

    public class SNDGameModeSystem : BaseGameModeSystem<ISNDGameModeDataState>
    {
        /// <summary>
        /// Appends blue wins, red wins and the plant site (as an int) after the base fields.
        /// </summary>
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

        /// <summary>
        /// Snapshot of its system for listeners. Update compares the current values with cached
        /// ones and raises FieldChanged only on a difference.
        /// </summary>
        public class SNDModel
        {
            private readonly SNDGameModeSystem _system;

            internal SNDModel(SNDGameModeSystem system) => _system = system;

            public event Action FieldChanged;
            public eRoundState RoundState { get; private set; }
            /// <summary>
            /// Shows the bomb timer once a plant point is set, otherwise the round timer; zero with
            /// no match info.
            /// </summary>
            public TimeSpan RoundTimeLeft => TimeSpan.FromSeconds(_system.MatchInfo == null ? 0f : PlantPoint != ePlantPoint.None ? _system._bombTimeLeft : _system.RoundTimeLeft);
            public ePlantPoint PlantPoint => (ePlantPoint)_system.State.PlantSite;
            public readonly HashSet<RuleStateFlag> StateFlags = new();

            /// <summary>
            /// Falls back to team 1 when no player has a null connection.
            /// </summary>
            private int LocalTeam => _system.Players.Find(p => p.IsLocal)?.TeamId ?? 1;

            /// <summary>
            /// The enemy team is 3 minus the local team, so teams 1 and 2 map to each other; local
            /// team 2 gives enemy 1.
            /// </summary>
            public int GetAliveCount(ePlayerTeam team) => _system.AliveCount(team == ePlayerTeam.Player ? LocalTeam : 3 - LocalTeam);

            internal void Update(RoundPhase phase)
            {
                // Prepare and Done map directly; every other phase, including the bomb phases,
                // counts as Play.
                var state = phase switch { RoundPhase.Prepare => eRoundState.Prepare, RoundPhase.Done => eRoundState.End, _ => eRoundState.Play };
                var alive = (GetAliveCount(ePlayerTeam.Player), GetAliveCount(ePlayerTeam.Enemy));
                // The flag is set only when the bomb carrier is the local player.
                var haveBomb = _system.BombCarrier != null && _system.BombCarrier.IsLocal;
                // Alive counts are compared as a tuple together with state, plant point and flag;
                // if all match, nothing is raised.
                if (state == RoundState && alive == _alive && PlantPoint == _plantPoint && haveBomb == StateFlags.Contains(RuleStateFlag.HaveBomb))
                    return;
                RoundState = state;
                _alive = alive;
                _plantPoint = PlantPoint;
                if (haveBomb)
                    StateFlags.Add(RuleStateFlag.HaveBomb);
                else
                    StateFlags.Remove(RuleStateFlag.HaveBomb);
                FieldChanged?.Invoke();
            }

            /// <summary>
            /// These start at (0, 0) and None, and RoundState starts at Prepare. A first Update in
            /// Prepare with zero alive, no plant and no bomb therefore raises nothing.
            /// </summary>
            private (int, int) _alive;
            private ePlantPoint _plantPoint;
        }

        public SNDModel Model { get; }

        /// <summary>
        /// Reach is a world distance in units; the two durations are seconds of continuous holding.
        /// </summary>
        private const float BombReach = 2f;
        private const float PlantDuration = 3f;
        private const float DefuseDuration = 5f;

        private SndBomb _bomb;
        /// <summary>
        /// Seconds the current plant or defuse input has been held. Planting and defusing share it,
        /// and it resets to 0 when the holder lets go or no defuser is near.
        /// </summary>
        private float _bombInputHeld;
        /// <summary>
        /// Counts down from the match extension's BombExplosionTime after a plant.
        /// </summary>
        private float _bombTimeLeft;
        /// <summary>
        /// Set when a defuse or explosion ends the round; reset to None at each round start.
        /// </summary>
        private RoundEndReason _roundEndReason;

        /// <summary>
        /// The team 2 player holding the bomb; null while it lies on the ground or once it is
        /// planted.
        /// </summary>
        public PlayerBaseInfo BombCarrier { get; private set; }

        public SNDMatchInfoExt MatchInfoExt => MatchInfo?.Extension as SNDMatchInfoExt;

        public override ISNDGameModeDataState State { get; } = new DataState();

        public SNDGameModeSystem() => Model = new SNDModel(this);

        /// <summary>
        /// A team 1 wipe ends the round at any time. A team 2 wipe only counts before a plant, so a
        /// planted bomb must still be defused or explode.
        /// </summary>
        protected override bool IsRoundOver => AliveCount(1) == 0 || (AliveCount(2) == 0 && State.PlantSite == BombPlantSite.None);

        /// <summary>
        /// The match ends when either side reaches RoundsToWin, which Awake sets to 4.
        /// </summary>
        protected override bool IsMatchOver => Math.Max(State.BlueTeamWins, State.RedTeamWins) >= cvars.RoundsToWin;

        /// <summary>
        /// A tie goes to team 2, since only a strict blue lead gives team 1.
        /// </summary>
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
            // Team 1 uses the first team's points and any other team id uses the second's; enemy
            // positions are passed to the chooser.
            return PoseOf(MapLevelDesign.ChooseSpawnPoint(player.TeamId == 1 ? map.FirstTeamSpawnPoints : map.SecondTeamSpawnPoints, EnemyPositions(player), usePriorityPoints));
        }

        protected override RoundPhase OnRoundStarting(bool enteringState)
        {
            // The bomb is reset only on the first tick of the starting phase.
            if (enteringState)
                ResetBomb();
            return base.OnRoundStarting(enteringState);
        }

        protected override RoundPhase OnRoundLoop(bool enteringState)
        {
            // With no bomb found on the map, the mode plays as plain elimination.
            if (_bomb == null)
                return base.OnRoundLoop(enteringState);
            // Input flags are cleared for everyone each tick, then set again only for the carrier
            // or defuser handled below.
            ClearBombInput();
            // Before a plant, a completed plant switches the phase to BombPlanted on that tick;
            // otherwise the base loop runs.
            if (State.PlantSite == BombPlantSite.None)
                return CarryAndPlantBomb() ? RoundPhase.BombPlanted : base.OnRoundLoop(enteringState);
            // After a plant the base loop is no longer called; the timer, defuse and round end are
            // handled here each tick.
            _bombTimeLeft -= Time.deltaTime;
            var phase = RoundPhase.BombPlanted;
            // A defuse beats an explosion on the same tick because it is checked first.
            if (DefuseBomb())
            {
                _roundEndReason = RoundEndReason.BombDefuse;
                phase = RoundPhase.BombDefused;
            }
            else if (_bombTimeLeft <= 0f)
                _roundEndReason = RoundEndReason.BombExplosion;
            // IsRoundOver still ends the round early if team 1 is wiped after the plant, and the
            // reason then stays None.
            if (_roundEndReason != RoundEndReason.None || IsRoundOver)
                GoTo(RoundState.Ending);
            return phase;
        }

        /// <summary>
        /// Finds the bomb once under the map's spawn point, inactive children included. It then
        /// clears plant site, carrier, end reason and input, and puts the bomb back at the spawn,
        /// unplanted.
        /// </summary>
        private void ResetBomb()
        {
            var spawn = MapLevelDesign.Instance.SNDMapLevelDesign.SndBombSpawnPoint;
            if (_bomb == null && spawn != null)
                _bomb = spawn.GetComponentInChildren<SndBomb>(true);
            State.PlantSite = BombPlantSite.None;
            BombCarrier = null;
            _roundEndReason = RoundEndReason.None;
            _bombInputHeld = 0f;
            ClearBombInput();
            if (_bomb == null)
                return;
            _bomb.transform.SetParent(spawn.transform, false);
            _bomb.transform.localPosition = Vector3.zero;
            _bomb.SetPlanted(false);
        }

        private void ClearBombInput()
        {
            foreach (var player in Players)
            {
                if (player.Root == null)
                    continue;
                player.Root.CharacterBomb.CanPlantOrDefuse = false;
                player.Root.CharacterBomb.IsBombPlantingOrDefusing = false;
            }
        }

        /// <summary>
        /// True when the player is alive and within 2 units of the bomb; while carried, the bomb
        /// sits at the carrier's origin.
        /// </summary>
        private bool IsNearBomb(PlayerBaseInfo player) =>
            player.Root != null && !player.Root.IsDead && Vector3.Distance(player.Root.transform.position, _bomb.transform.position) <= BombReach;

        private bool CarryAndPlantBomb()
        {
            // A dead or missing carrier drops the bomb in place, keeping its world position.
            if (BombCarrier != null && (BombCarrier.Root == null || BombCarrier.Root.IsDead))
            {
                _bomb.transform.SetParent(null, true);
                BombCarrier = null;
            }
            if (BombCarrier == null)
            {
                // The first team 2 player in list order who is near the bomb picks it up; pickup
                // never plants on the same tick.
                BombCarrier = Players.Find(p => p.TeamId == 2 && IsNearBomb(p));
                if (BombCarrier != null)
                {
                    _bomb.transform.SetParent(BombCarrier.Root.transform, false);
                    _bomb.transform.localPosition = Vector3.zero;
                }
                return false;
            }
            // Outside both zones the input is not allowed, so the hold counter drops back to 0.
            var site = PlantSiteAt(BombCarrier.Root.transform.position);
            if (!HoldsBombInput(BombCarrier, site != BombPlantSite.None, PlantDuration))
                return false;
            State.PlantSite = site;
            _bombTimeLeft = MatchInfoExt.BombExplosionTime;
            _bomb.transform.SetParent(null, true);
            _bomb.SetPlanted(true);
            _bombInputHeld = 0f;
            // The highlight names the planter by network id before the carrier is cleared.
            new BattleHighlightGlobalEvent { Player = BombCarrier.Root.entity.NetworkId, Highlight = new BattleHighlight(BattleHighlight.BombPlanted) }.Send();
            BombCarrier = null;
            return true;
        }

        private bool DefuseBomb()
        {
            // Only the first team 1 player near the bomb, in list order, can defuse on a given
            // tick.
            var defuser = Players.Find(p => p.TeamId == 1 && IsNearBomb(p));
            if (defuser == null)
            {
                _bombInputHeld = 0f;
                return false;
            }
            // OnStartDefuseBomb is raised once, on the tick the counter leaves 0.
            var starting = _bombInputHeld == 0f;
            var defused = HoldsBombInput(defuser, true, DefuseDuration);
            if (starting && _bombInputHeld > 0f)
                defuser.Root.Arming.OnStartDefuseBomb.Raise();
            if (defused)
                _bomb.SetPlanted(false);
            return defused;
        }

        /// <summary>
        /// Adds frame time while input is allowed and held, otherwise resets to 0. For example, at
        /// 1/60 s per frame a plant needs about 180 held frames.
        /// </summary>
        private bool HoldsBombInput(PlayerBaseInfo player, bool allowed, float duration)
        {
            var holding = allowed && player.Root.GameSession.InputController.IsBombPlantOrDefuseActive;
            player.Root.CharacterBomb.CanPlantOrDefuse = allowed;
            player.Root.CharacterBomb.IsBombPlantingOrDefusing = holding;
            _bombInputHeld = holding ? _bombInputHeld + Time.deltaTime : 0f;
            return _bombInputHeld >= duration;
        }

        /// <summary>
        /// Zone A is checked first, so a point inside both zones counts as A; missing zone objects
        /// are skipped.
        /// </summary>
        private static BombPlantSite PlantSiteAt(Vector3 position)
        {
            var map = MapLevelDesign.Instance.SNDMapLevelDesign;
            bool In(GameObject zone) => zone != null && zone.GetComponent<Collider>().bounds.Contains(position);
            return In(map.PlantedZoneA) ? BombPlantSite.Plant_A : In(map.PlantedZoneB) ? BombPlantSite.Plant_B : BombPlantSite.None;
        }

        protected override RoundPhase OnRoundEnding(bool enteringState)
        {
            if (enteringState)
            {
                // Team 1 takes the round if any of its players is alive and the bomb did not
                // explode, as after a defuse or a team 2 wipe; otherwise team 2 takes it.
                if (AliveCount(1) > 0 && _roundEndReason != RoundEndReason.BombExplosion)
                    State.BlueTeamWins++;
                else
                    State.RedTeamWins++;
            }
            return base.OnRoundEnding(enteringState);
        }

        /// <summary>
        /// Refreshes the model after the base controller step, using the current phase.
        /// </summary>
        public override void SimulateController()
        {
            base.SimulateController();
            Model.Update(CurrentRoundPhase);
        }
    }
}

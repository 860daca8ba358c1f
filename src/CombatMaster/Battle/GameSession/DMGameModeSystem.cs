using System.Linq;
using Photon.Bolt;
using UnityEngine;

namespace CombatMaster.Battle.GameSession
{
    // Deathmatch, and Arms Race by the same rules (its weapon per kill is the game's server's): every player on their own, the
    // first to the kill limit wins, or the most kills when the time is up
    public class DMGameModeSystem : BaseGameModeSystem<IBaseGameModeState>
    {
        public class DataState : GameModeState
        {
        }

        public override IBaseGameModeState State { get; } = new DataState();

        /// <summary>
        /// 0 with no players, since Max throws on an empty sequence.
        /// </summary>
        private int MostKills => Players.Count > 0 ? Players.Max(p => p.Kills) : 0;

        protected override bool IsRoundOver => MostKills >= cvars.ScoreLimit;

        /// <summary>
        /// A tie for most kills gives 0, meaning no single winner.
        /// </summary>
        protected override int WinnerTeam => Players.Count(p => p.Kills == MostKills) == 1 ? Players.First(p => p.Kills == MostKills).TeamId : 0;

        protected override void PreparePlayer(PlayerBaseInfo player)
        {
            base.PreparePlayer(player);
            // Id + 1 puts each player on their own team, never 0.
            player.TeamId = player.Id + 1;
        }

        protected override (Vector3, Quaternion) GetSpawnPositionAndRotation(PlayerBaseInfo player, bool usePriorityPoints = false) =>
            PoseOf(MapLevelDesign.Instance.ChooseSpawnPoint(0, EnemyPositions(player), usePriorityPoints));
    }
}

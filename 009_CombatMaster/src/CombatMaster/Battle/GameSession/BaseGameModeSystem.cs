using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Bolt;
using UnityEngine;

namespace CombatMaster.Battle.GameSession
{
    /// <summary>
    /// The server's rules of the match, whatever its mode: the players in it, and the event views wait for to find
    /// the mode that started
    /// </summary>
    public abstract class BaseGameModeSystem : EntityBehaviour
    {
        public static event Action<BaseGameModeSystem> Started;

        [SerializeField] protected GameObject _playerPrefab;

        public readonly List<PlayerBaseInfo> Players = new();

        protected void RaiseStarted() => Started?.Invoke(this);

        protected PlayerBaseInfo FindPlayer(BoltEntity entity) => Players.Find(p => p.Root != null && p.Root.entity == entity);

        protected int AliveCount(int teamId) => Players.Count(p => p.TeamId == teamId && p.Root != null && !p.Root.IsDead);

        /// <summary>Where the players of the other teams who are alive stand.</summary>
        protected List<Vector3> EnemyPositions(PlayerBaseInfo player) =>
            Players.Where(p => p.TeamId != player.TeamId && p.Root != null && p.IsSpawned && !p.Root.IsDead).Select(p => p.Root.transform.position).ToList();

        protected static (Vector3, Quaternion) PoseOf(PlayerSpawnPoint point) => (point.transform.position, point.transform.rotation);
    }
}

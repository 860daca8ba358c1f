/*
 * Holds the player bookkeeping that game modes share: a static Started event that subclasses
 * raise, the prefab they instantiate, and queries over the Players list. Every player query skips
 * entries whose Root is null, so players without a live entity are never found, counted or
 * targeted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Bolt;
using UnityEngine;

namespace CombatMaster.Battle.GameSession
{
    public abstract class BaseGameModeSystem : EntityBehaviour
    {
        public static event Action<BaseGameModeSystem> Started;

        [SerializeField] protected GameObject _playerPrefab;

        public readonly List<PlayerBaseInfo> Players = new();

        protected void RaiseStarted() => Started?.Invoke(this);

        protected PlayerBaseInfo FindPlayer(BoltEntity entity) => Players.Find(p => p.Root != null && p.Root.entity == entity);

        protected int AliveCount(int teamId) => Players.Count(p => p.TeamId == teamId && p.Root != null && !p.Root.IsDead);

        /// <summary>
        /// Lists positions of spawned, living players on other teams.
        /// </summary>
        protected List<Vector3> EnemyPositions(PlayerBaseInfo player) =>
            Players.Where(p => p.TeamId != player.TeamId && p.Root != null && p.IsSpawned && !p.Root.IsDead).Select(p => p.Root.transform.position).ToList();

        protected static (Vector3, Quaternion) PoseOf(PlayerSpawnPoint point) => (point.transform.position, point.transform.rotation);
    }
}

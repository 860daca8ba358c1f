/*
 * Exposes search-and-destroy round data to UI bindings: alive counts per team, round state, bomb
 * flag, plant point, the local player's side and the remaining round time. Awake subscribes to
 * static game-mode-start and local-player-spawn events, and also handles a system or player that
 * already exists at that moment. Changes to the mode's model refresh the counts and notify
 * bindings, while Update pushes the time values every frame. A drop in a team's alive count is
 * announced one step at a time, one second apart.
 */
using System;
using UnityEngine;
using Telnovik.Binding;

using CombatMaster.GDI;
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay;
using CombatMaster.Battle.Gameplay.Player;
using Cysharp.Threading.Tasks;

namespace CombatMaster.View.UI.Gameplay
{
    public class SNDTeamPlayersStatus : APropertyBindableBehaviour
    {
        [SerializeField] SNDAnnounceAlivesPlayers _sndAnnounceAlives;
        private SNDGameModeSystem _sndGameModeSys;
        private PlayerRoot _playerRoot;
        private SNDMatchInfoExt _sndMatchInfoExt;

        private int playerTeamAliveCount;
        private int enemyTeamAliveCount;
        /// <summary>
        /// Taken from the match's bomb explosion time when a search-and-destroy mode starts, and
        /// used as the denominator of RoundTimeLeftPercent; it stays 0 until then.
        /// </summary>
        private float _maxRemainingPlantTime;
        [Bindable]
        private int PlayerTeamAliveCount { get { return playerTeamAliveCount; } set { playerTeamAliveCount = value; } }

        [Bindable]
        private int EnemyTeamAliveCount { get { return enemyTeamAliveCount; } set { enemyTeamAliveCount = value; } }

        [Bindable]
        bool IsRoundState(eRoundState state) { return _sndGameModeSys.Model.RoundState == state; }

        [Bindable]
        bool IsHaveBomb => _sndGameModeSys.Model.StateFlags.Contains(RuleStateFlag.HaveBomb);

        [Bindable]
        bool IsPlayerTerrorist => _playerRoot.IsTerrorist;

        [Bindable]
        TimeSpan RoundTimeLeft {
            get {
                return _sndGameModeSys != null ? _sndGameModeSys.Model.RoundTimeLeft : TimeSpan.Zero;
            }
        }

        [Bindable]
        float RoundTimeLeftPercent {
            get {
                // Returns 0 instead of dividing by zero or a negative value. Otherwise, with 20 s
                // left and a maximum of 40, the result is 0.5.
                if (_maxRemainingPlantTime <= 0f)
                    return 0f;
                return (float)RoundTimeLeft.TotalSeconds / _maxRemainingPlantTime;
            }
        }

        [Bindable]
        private ePlantPoint PlantName => _sndGameModeSys != null ? _sndGameModeSys.Model.PlantPoint : default(ePlantPoint);

        /// <summary>
        /// Subscribing first and then checking for an existing system and player covers both
        /// orders: a start or spawn after Awake arrives through the events, and one before it is
        /// handled directly.
        /// </summary>
        private void Awake() {
            BaseGameModeSystem.Started += _OnGameModeStarted;
            PlayerRoot.LocalPlayerSpawned += _OnLocalPlayerSpawned;
            var system = FindObjectOfType<BaseGameModeSystem>();
            if (system != null)
                _OnGameModeStarted(system);
            var player = PlayerServer.GetMyPlayerInstance();
            if (player != null)
                _OnLocalPlayerSpawned(player);
        }

        private void OnDestroy() {
            BaseGameModeSystem.Started -= _OnGameModeStarted;
            PlayerRoot.LocalPlayerSpawned -= _OnLocalPlayerSpawned;
            if (_sndGameModeSys != null)
                _sndGameModeSys.Model.FieldChanged -= _OnModelChanged;
        }

        private void Update() {
            if (_sndGameModeSys == null)
                return;

            // The time left changes without any model field change, so its bindings are refreshed
            // every frame once a search-and-destroy system is set.
            NotifyPropertyChanged (nameof(RoundTimeLeft));
            NotifyPropertyChanged (nameof(RoundTimeLeftPercent));
        }

        private void _OnGameModeStarted(BaseGameModeSystem system) {
            // Detaches from the previous model so a restarted mode leaves no handler on the old
            // one. If the new system is not search-and-destroy, the field becomes null and nothing
            // stays subscribed.
            if (_sndGameModeSys != null)
                _sndGameModeSys.Model.FieldChanged -= _OnModelChanged;

            _sndGameModeSys = system as SNDGameModeSystem;
            if (_sndGameModeSys == null)
                return;

            _sndMatchInfoExt = _sndGameModeSys.MatchInfoExt;
            _maxRemainingPlantTime = _sndMatchInfoExt.BombExplosionTime;
            _sndGameModeSys.Model.FieldChanged += _OnModelChanged;
            // Fills the counts and bound flags right away, without waiting for the first model
            // change.
            _OnModelChanged();
        }

        private void _OnLocalPlayerSpawned(PlayerRoot player) {
            _playerRoot = player;
            NotifyPropertyChanged (nameof(IsPlayerTerrorist));
        }

        private void _OnModelChanged() {
            // The old counts are kept before they are overwritten so the announcement can step
            // from them down to the new ones.
            var playerPrevTeamAliveCount = PlayerTeamAliveCount;
            var enemyPrevTeamAliveCount = EnemyTeamAliveCount;

            PlayerTeamAliveCount = _sndGameModeSys.Model.GetAliveCount(ePlayerTeam.Player);
            EnemyTeamAliveCount = _sndGameModeSys.Model.GetAliveCount(ePlayerTeam.Enemy);

            NotifyPropertyChanged (nameof(PlayerTeamAliveCount));
            NotifyPropertyChanged (nameof(EnemyTeamAliveCount));
            NotifyPropertyChanged (nameof(IsRoundState));
            NotifyPropertyChanged (nameof(IsHaveBomb));
            NotifyPropertyChanged (nameof(PlantName));

            // Runs without awaiting, so a new change can start another sequence while an earlier
            // one is still announcing.
            UpdateTeamsStatus(PlayerTeamAliveCount, playerPrevTeamAliveCount, EnemyTeamAliveCount, enemyPrevTeamAliveCount).Forget();
        }

        private async UniTaskVoid UpdateTeamsStatus(int playerTeamAliveCount, int playerPrevTeamAliveCount, int enemyTeamAliveCount, int enemyPrevTeamAliveCount) 
        {
            // Example: player count 5→3 and enemy 4→3. The first pass announces player 4 and enemy
            // 3, then waits one second. The second pass announces player 3 and waits again. An
            // increase announces nothing.
            while(playerPrevTeamAliveCount > playerTeamAliveCount || enemyPrevTeamAliveCount > enemyTeamAliveCount) 
            {
                if (playerPrevTeamAliveCount > playerTeamAliveCount) {
                    playerPrevTeamAliveCount--;
                    _sndAnnounceAlives.AnnounceAliveTo(ePlayerTeam.Player, playerPrevTeamAliveCount);
                }
                if (enemyPrevTeamAliveCount > enemyTeamAliveCount) {
                    enemyPrevTeamAliveCount--;
                    _sndAnnounceAlives.AnnounceAliveTo(ePlayerTeam.Enemy, enemyPrevTeamAliveCount);
                }
                await UniTask.Delay(TimeSpan.FromSeconds(1.0f));
            }
        }
    }
}

/*
 * Draws a screen-space marker over each living, on-screen teammate of the local player, skipping
 * the local player. When a battle starts, it destroys the old markers and records the game mode
 * system, the camera and the local player's root. Each LateUpdate walks the system's players,
 * creates a marker the first time a teammate is seen, then moves and shows or hides it.
 */
using System.Collections.Generic;
using CombatMaster.Battle;
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.View.UI.ViewModels;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CombatMaster.View.UI {
    public partial class PlayerIndicatorManager : MonoBehaviour {
        [SerializeField] private PlayerIndicatorViewModel _playerIndicatorPrefab;
        [SerializeField] private float _indicatorWorldPosOffset;
        [SerializeField] private float _indicatorScreenOffset;

        /// <summary>
        /// Keyed by teammate root; an entry whose marker has been destroyed is rebuilt on the next
        /// lookup.
        /// </summary>
        private readonly Dictionary<PlayerRoot, PlayerIndicatorViewModel> _indicators = new();
        private PlayerRoot _playerRoot;
        private Camera _camera;
        private RectTransform _rectParent;

        private BaseGameModeSystem _system;

        private void LateUpdate() {
            // No local player is known before the first battle start, and _system is set at the
            // same moment, so this also guards the loop.
            if (_playerRoot == null) {
                return;
            }

            foreach (var player in _system.Players)
                if (player.Root != null && player.Root != _playerRoot && player.TeamId == _playerRoot.Info.TeamId)
                    UpdateIndicator(GetOrCreateIndicator(player.Root), player.Root);
        }

        private void OnDestroy() {
            EventManager.BattleStart -= OnBattleStart;
        }

        private void Awake() {
            _camera = LocatableGameObject.CameraMain;
            _rectParent = (RectTransform)gameObject.transform;
            EventManager.BattleStart += OnBattleStart;
            // Covers a battle that was already running before this component subscribed to the
            // event.
            var system = FindObjectOfType<BaseGameModeSystem>();
            if (system != null)
                OnBattleStart(new Game(system), new BattleDescriptor(system));
        }

        private void OnBattleStart(Game game, BattleDescriptor battle) {
            var player = game.GetPlayer();
            foreach (var indicator in _indicators.Values)
                Destroy(indicator.gameObject); // the last battle's marks go with it
            _indicators.Clear();
            _system = battle.GameModeSystem;
            _camera = LocatableGameObject.CameraMain;
            _playerRoot = player.PlayerRoot;
        }

        private PlayerIndicatorViewModel GetOrCreateIndicator(PlayerRoot player) {
            // The null test also catches a marker Unity has destroyed while the key remains.
            if (!_indicators.TryGetValue(player, out var indicator) || indicator == null) {
                _indicators[player] = indicator = Instantiate(_playerIndicatorPrefab, _rectParent);
                indicator.gameObject.SetActive(true);
                indicator.Setup(player);
            }
            return indicator;
        }

        private void UpdateIndicator(PlayerIndicatorViewModel indicator, PlayerRoot player) {
            var screen = _camera.WorldToScreenPoint(player.transform.position + Vector3.up * _indicatorWorldPosOffset);
            // A negative z means the point is behind the camera, so the marker is hidden.
            indicator.gameObject.SetActive(screen.z > 0f && !player.IsDead);
            ((RectTransform)indicator.transform).anchoredPosition =
                new Vector2(screen.x - Screen.width * 0.5f, screen.y - Screen.height * 0.5f + _indicatorScreenOffset);
        }
    }
}

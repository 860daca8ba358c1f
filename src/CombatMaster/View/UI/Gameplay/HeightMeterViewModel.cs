/*
 * Shows the local player's height as a marker on a vertical UI bar during battle royale and
 * exposes the current fall speed as a bindable value. Awake subscribes to the static local-player
 * spawn event and also picks up a player that already exists, and only a battle royale spawn
 * reaches Setup. Once Setup has run, each frame stores the previous and current height, moves the
 * marker, then calls RefreshAll.
 */
using CombatMaster.Battle;
using CombatMaster.Battle.Gameplay.Player;
using Telnovik.Binding;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    public class HeightMeterViewModel : APropertyBindableBehaviour
    {

        [SerializeField] private RectTransform _heightMarker;

        private float _height;
        private PlayerRoot _player;
        private float _lastHeight;

        public void OnPlayerAdded(PlayerRoot player)
        {
        }

        public void OnPlayerRemoved(PlayerRoot player)
        {
        }

        private void UpdateMarker()
        {
            // Setting both anchors to the same y pins the marker at that fraction of its parent's
            // height, keeping the existing x anchor.
            _heightMarker.anchorMin = _heightMarker.anchorMax = new Vector2(_heightMarker.anchorMin.x, NormalizedHeight);
        }

        public void OnPlayerSpawned(PlayerRoot player)
        {
            if (CombatMaster.Battle.Server.Scenes.SceneCenter.Instance.IsBattleRoyale)
                Setup(player);
        }

        private float CurrentHeight
        {
            get => _player.transform.position.y;
        }

        public void OnPlayerDied(PlayerRoot player)
        {
        }

        private void Subscribe()
        {
            PlayerRoot.LocalPlayerSpawned += OnPlayerSpawned;
        }

        private void Unsubscribe()
        {
            PlayerRoot.LocalPlayerSpawned -= OnPlayerSpawned;
        }

        private void Update()
        {
            // Nothing runs until Setup assigns a player, because CurrentHeight reads its
            // transform.
            if (_player == null)
                return;
            RefreshHeight();
            UpdateMarker();
            RefreshAll();
        }

        private void RefreshHeight()
        {
            // The old height must be copied before it is overwritten, or FallSpeed would always be
            // zero.
            _lastHeight = _height;
            _height = CurrentHeight;
        }

        public void OnPlayerLanded(PlayerRoot player)
        {
        }

        private float MaxHeight
        {
            get => MapLevelDesign.Instance.BRMapLevelDesign.GetSkySpawnPosition().position.y;
        }

        private void Awake()
        {
            Subscribe();
            var player = PlayerServer.GetMyPlayerInstance();
            if (player != null)
                OnPlayerSpawned(player);
        }

        private void OnDestroy()
        {
            // The event is static, so it keeps a reference to this handler until it is removed
            // here.
            Unsubscribe();
        }

        private float MinHeight
        {
            get => 0f;
        }

        public void OnPlayerJumped(PlayerRoot player)
        {
        }

        public void OnPlayerRespawned(PlayerRoot player)
        {
        }

        private float NormalizedHeight
        {
            // InverseLerp clamps the result to 0–1. With a sky spawn at y 500, a height of 125
            // gives 0.25, and any height above 500 gives 1.
            get => Mathf.InverseLerp(MinHeight, MaxHeight, _height);
        }

        public void OnPlayerTeleported(PlayerRoot player)
        {
        }

        private void ResetMeter()
        {
        }

        public void OnPlayerFalling(PlayerRoot player)
        {
        }

        public void Setup(PlayerRoot player)
        {
            _player = player;
            // Both heights start equal so the first FallSpeed is zero rather than a jump from an
            // old value.
            _height = _lastHeight = CurrentHeight;
        }

        private void Show()
        {
        }

        private void Hide()
        {
        }

        [Bindable]
        private float FallSpeed
        {
            // Positive while descending. For example, 20 to 18 over 0.02 s gives (20 − 18) / 0.02
            // = 100 units per second.
            get => (_lastHeight - _height) / Time.deltaTime;
        }
    }
}

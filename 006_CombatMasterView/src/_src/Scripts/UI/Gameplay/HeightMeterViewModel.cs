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
        }

        public void OnPlayerSpawned(PlayerRoot player)
        {
        }

        private float CurrentHeight
        {
            get => default;
        }

        public void OnPlayerDied(PlayerRoot player)
        {
        }

        private void Subscribe()
        {
        }

        private void Unsubscribe()
        {
        }

        private void Update()
        {
        }

        private void RefreshHeight()
        {
        }

        public void OnPlayerLanded(PlayerRoot player)
        {
        }

        private float MaxHeight
        {
            get => default;
        }

        private void Awake()
        {
        }

        private float MinHeight
        {
            get => default;
        }

        public void OnPlayerJumped(PlayerRoot player)
        {
        }

        public void OnPlayerRespawned(PlayerRoot player)
        {
        }

        private float NormalizedHeight
        {
            get => default;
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
            get => default;
        }
    }
}

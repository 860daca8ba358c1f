using System.Collections.Generic;
using CombatMaster.Battle;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.Battle.Utils;
using CombatMaster.GDI.DependencyInjection;
using CombatMaster.View.UI.ViewModels;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CombatMaster.View.UI {
    public partial class PlayerIndicatorManager : MonoBehaviour {
        [SerializeField] private PlayerIndicatorViewModel _playerIndicatorPrefab;
        [SerializeField] private float _indicatorWorldPosOffset;
        [SerializeField] private float _indicatorScreenOffset;

        private readonly Dictionary<PlayerRoot, PlayerIndicatorViewModel> _indicators = new();
        private PlayerRoot _playerRoot;
        private Camera _camera;
        private RectTransform _rectParent;

        private void LateUpdate() {
            if (_playerRoot == null) {
                return;
            }

            var indicator = GetOrCreateIndicator(_playerRoot);
            UpdateIndicator(indicator, _playerRoot);
        }

        private void Awake() {
            _camera = LocatableGameObject.CameraMain;
            _rectParent = (RectTransform)gameObject.transform;
            EventManager.BattleStart += OnBattleStart;
        }

        private void OnBattleStart(Game game, BattleDescriptor obj) {
            var player = game.GetPlayer();
            _playerRoot = player.PlayerRoot;
            GetOrCreateIndicator(_playerRoot);
        }
    }
}

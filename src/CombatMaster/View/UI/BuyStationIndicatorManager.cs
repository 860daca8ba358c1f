/*
 * Keeps a world-anchored indicator over every buy station on the local player's canvas. Each
 * frame, once a local player and the game mode system exist, it scans all buy stations, creates an
 * indicator for any new one, and then positions, shows or hides, and updates its distance. The
 * local player is taken at Awake or from the spawn event.
 */
using System.Collections.Generic;
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay.Actors;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.View.UI.ViewModels;
using UnityEngine;

namespace CombatMaster.View.UI
{
    public class BuyStationIndicatorManager : MonoBehaviour
    {
        [SerializeField] private BuyStationIndicatorViewModel _buyStationIndicatorPrefab;
        [SerializeField] private float _indicatorWorldPosOffset;
        [SerializeField] private float _indicatorScreenOffset;
        [SerializeField] private float _maxDistanceToShow;
        /// <summary>
        /// An indicator is created on a station's first sighting and then reused every frame.
        /// </summary>
        private readonly Dictionary<ActorBuyStation, BuyStationIndicatorViewModel> _buyStationIndicatorDict = new Dictionary<ActorBuyStation, BuyStationIndicatorViewModel>();
        private PlayerRoot _localPlayerRoot;
        private Camera _localPlayerCamera;
        private RectTransform _canvasTransform;
        private BRGameModeSystem _gameModeSystem;

        private void Awake()
        {
            // This cast requires a RectTransform. That rect parents the indicators and gives the
            // size used to centre screen coordinates.
            _canvasTransform = (RectTransform)transform;
            _localPlayerRoot = PlayerServer.GetMyPlayerInstance();
            // Handles a player who spawns after Awake, when GetMyPlayerInstance had none.
            PlayerRoot.LocalPlayerSpawned += SetLocalPlayer;
        }

        private void OnDestroy()
        {
            PlayerRoot.LocalPlayerSpawned -= SetLocalPlayer;
        }

        private void LateUpdate()
        {
            // The lookup is retried every frame until it succeeds.
            if (_gameModeSystem == null)
                _gameModeSystem = FindObjectOfType<BRGameModeSystem>();
            if (_localPlayerRoot == null || _gameModeSystem == null)
                return;
            _localPlayerCamera = Camera.main;
            foreach (var buyStation in FindObjectsOfType<ActorBuyStation>())
            {
                var indicator = GetBuyStationIndicator(buyStation);
                var distance = GetDistanceToPlayer(buyStation.transform);
                var screen = GetBuyStationScreenPos(buyStation.transform.position);
                // A z value above 0 means the point is in front of the camera. Hidden indicators
                // are still moved and updated.
                indicator.gameObject.SetActive(distance <= _maxDistanceToShow && screen.z > 0f);
                ((RectTransform)indicator.transform).anchoredPosition = screen;
                indicator.SetDistance(distance);
            }
        }

        private void SetLocalPlayer(PlayerRoot playerRoot)
        {
            _localPlayerRoot = playerRoot;
        }

        private float GetDistanceToPlayer(Transform buyStationTransform)
        {
            return Vector3.Distance(buyStationTransform.position, _localPlayerRoot.transform.position);
        }

        private Vector3 GetBuyStationScreenPos(Vector3 buyStationWorldPos)
        {
            var screen = _localPlayerCamera.WorldToScreenPoint(buyStationWorldPos + Vector3.up * _indicatorWorldPosOffset);
            // Converts from a bottom-left origin to a centre origin. With a 1920x1080 canvas rect,
            // screen point (960, 540) becomes (0, _indicatorScreenOffset).
            return new Vector3(screen.x - _canvasTransform.rect.width * 0.5f, screen.y - _canvasTransform.rect.height * 0.5f + _indicatorScreenOffset, screen.z);
        }

        private BuyStationIndicatorViewModel GetBuyStationIndicator(ActorBuyStation buyStation)
        {
            if (!_buyStationIndicatorDict.TryGetValue(buyStation, out var indicator))
                _buyStationIndicatorDict[buyStation] = indicator = Instantiate(_buyStationIndicatorPrefab, _canvasTransform);
            return indicator;
        }
    }
}

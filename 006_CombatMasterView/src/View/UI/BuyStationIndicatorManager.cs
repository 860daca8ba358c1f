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
        private readonly Dictionary<ActorBuyStation, BuyStationIndicatorViewModel> _buyStationIndicatorDict = new Dictionary<ActorBuyStation, BuyStationIndicatorViewModel>();
        private PlayerRoot _localPlayerRoot;
        private Camera _localPlayerCamera;
        private RectTransform _canvasTransform;
        private BRGameModeSystem _gameModeSystem;

        private void Awake()
        {
        }

        private void LateUpdate()
        {
        }

        private void SetLocalPlayer(PlayerRoot playerRoot)
        {
        }

        private float GetDistanceToPlayer(Transform buyStationTransform)
        {
            return default;
        }

        private Vector3 GetBuyStationScreenPos(Vector3 buyStationWorldPos)
        {
            return default;
        }

        private BuyStationIndicatorViewModel GetBuyStationIndicator(ActorBuyStation buyStation)
        {
            return default;
        }
    }
}

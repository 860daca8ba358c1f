/*
 * Shows an after-action summary ranked by kills: Show takes the game mode system's players, gives
 * the top entries to the card views, activates the object, rebinds bound properties, then plays
 * the calling-card animation.
 */
using System.Collections.Generic;
using System.Linq;
using CombatMaster.Battle.GameSession;
using CombatMaster.Client;
using CombatMaster.View.UI.ViewModels;
using Telnovik.Binding;
using Telnovik.Utils;
using Photon.Bolt;
using UnityEngine;

namespace CombatMaster.View.UI {
    public class AAReportSummaryTab : APropertyBindableBehaviour {
        [SerializeField] private NetPlayerInfoViewModel[] _topKillingCardViews;
        [SerializeField] private TweenAnimsGroup _callingCardsAnimGroup;

        private List<NetPlayerData> _topTenKillingList = new List<NetPlayerData>();
        private List<NetPlayerData> _topTenMoneyList = new List<NetPlayerData>();

        [Bindable]
        private bool ShowFirstPlaceSign => _topTenKillingList.Count > 0 && _topTenKillingList[0].Entity != null && _topTenKillingList[0].Entity.HasControl;

        public override void MakeBindReadyAndRebindAll() { base.MakeBindReadyAndRebindAll(); }

        public void PlayCallingCardAnimation() { _callingCardsAnimGroup.PlayAnim(); }

        public void Show()
        {
            var system = FindObjectOfType<BaseGameModeSystem>();
            // If no game mode system is found, the list is empty and every card receives null.
            _topTenKillingList = system == null ? new List<NetPlayerData>()
                : system.Players.OrderByDescending(player => player.Kills).Take(10).Select(NetPlayerData.Of).ToList();
            for (var i = 0; i < _topKillingCardViews.Length; i++)
            {
                // Cards past the list's end get null: with 3 players and 5 cards, cards 3 and 4
                // get null.
                var player = i < _topTenKillingList.Count ? _topTenKillingList[i] : null;
                _topKillingCardViews[i].Setup(player, player?.Entity != null && player.Entity.HasControl);
            }
            gameObject.SetActive(true);
            // Rebinding after the list is replaced lets ShowFirstPlaceSign reflect the new
            // ranking.
            MakeBindReadyAndRebindAll();
            PlayCallingCardAnimation();
        }

        public void Hide() { gameObject.SetActive(false); }
    }
}

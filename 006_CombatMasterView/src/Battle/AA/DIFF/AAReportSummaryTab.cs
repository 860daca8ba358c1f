using System.Collections.Generic;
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
        private bool ShowFirstPlaceSign => default;

        public override void MakeBindReadyAndRebindAll() { }

        public void PlayCallingCardAnimation() { }

        public void Show() { }

        public void Hide() { }
    }
}

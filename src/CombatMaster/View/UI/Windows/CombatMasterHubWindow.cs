/*
 * Holds the hub's selected carousel tab as a bindable nullable value, and exposes callable actions
 * that either set that tab or forward to the serialized browser hub screen.
 */
using CombatMaster.View.UI.PopUps;
using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine;
using HubTabs = CombatMaster.View.UI.UIInfo.CarouselType;

namespace CombatMaster.View.UI.Windows
{
    public class CombatMasterHubWindow : SimpleOpenUIWindow<CombatMasterHubWindow>
    {
        [SerializeField] private BrowserHubScreen _browserHubScreen;
        /// <summary>
        /// Stays null until OpenTab first runs.
        /// </summary>
        [Bindable] private HubTabs? CurrentTab { get; set; }

        [Callable]
        private void OpenTab(HubTabs tab)
        {
            CurrentTab = tab;
        }

        [Callable]
        private void CloseVideoPlayer()
        {
            _browserHubScreen.CloseVideo();
        }

        [Callable]
        private void Reload()
        {
            _browserHubScreen.infoContainer.gameObject.SetActive(value: true);
        }

        [Bindable]
        private bool IsTabActive(HubTabs tab)
        {
            // With CurrentTab null, the lifted comparison gives false for every tab, so no tab
            // reads as active.
            return CurrentTab == tab;
        }

        protected override void Show(bool fromHistory)
        {
            base.Show(fromHistory);
        }

        protected override void Hide(bool toHistory)
        {
            base.Hide(toHistory);
        }
    }
}

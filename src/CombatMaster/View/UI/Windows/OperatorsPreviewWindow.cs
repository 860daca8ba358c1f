/*
 * A window that previews the operator type it was opened with. On show it fills the operator view
 * model, asks the lobby stage to display that operator when the manager is a lobby manager, and
 * works out whether the player body is visible. The bound view calls StartShowcase and
 * StopShowcase, which toggle a bindable flag and play a random showcase sound. Hiding always stops
 * the showcase.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CombatMaster.GDI;
using CombatMaster.Utils;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Telnovik.Audio;
using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine;

namespace CombatMaster.View.UI.Windows
{
    public class OperatorsPreviewWindow : UIWindow
    {
        [Serializable]
        public class Opener : UIManager.OpenerBase<OperatorsPreviewWindow>
        {
            /// <summary>
            /// The entity type is passed as the window's data and comes back in Show as
            /// HistoryData, cast to EntityType.
            /// </summary>
            public void Open(EntityType data, bool playAudio = false)
            {
                base.Open(data);
            }

            public void OpenWatchFacePreviewMode(EntityType unitType, bool isLocked = false)
            {
                base.Open(unitType);
            }
        }
        
        [SerializeField] 
        private CombatMaster.View.UI.ViewModels.OperatorViewModel _previewOperatorInfo;
        
        [SerializeField] 
        private OrbitRotateDragPanel _dragRotatePanel;
        
        [SerializeField] 
        private List<AudioItem> _showcaseAudioList;
        
        /// <summary>
        /// Operator types for which the saved body-visibility preference applies; any other
        /// equipped operator keeps the body hidden.
        /// </summary>
        private static HashSet<EntityType> _canBeRescued =
                new HashSet<EntityType>
                {
                    EntityType.SniperLeghar,
                    EntityType.Sniper_1,
                    EntityType.Sniper_2,
                    EntityType.Sniper_3_Layla,
                    EntityType.TacticalLeghar,
                    EntityType.Tactical_1,
                    EntityType.Tactical_2,
                    EntityType.Berserker_Leghar,
                    EntityType.Berserker_1,
                    EntityType.Berserker_2,
                    EntityType.Berserker_3,
                    EntityType.BigMan_Leghar,
                    EntityType.Heavy_1,
                    EntityType.Heavy_2,
                    EntityType.Heavy_Leona,
                    EntityType.EngineerLeghar,
                    EntityType.Engineer_1,
                    EntityType.Engineer_2,
                    EntityType.Engineer_3,
                    EntityType.MedicLeghar,
                    EntityType.Medic_1,
                    EntityType.Medic_2,
                    EntityType.Medic_3_Yvette,
                    EntityType.TroublemakerLeghar,
                    EntityType.Troublemaker_1,
                    EntityType.Troublemaker_2,
                    EntityType.Troublemaker_3,
                    EntityType.AviatorLeghar,
                    EntityType.Aviator_1,
                    EntityType.Aviator_2,
                    EntityType.Aviator_3
                };
        /// <summary>
        /// A new source is created on each StartShowcase and cancelled by StopShowcase.
        /// </summary>
        private CancellationTokenSource _showcasePlayingToken;
        
        [Callable]
        private void StartShowcase()
        {
            _showcasePlayingToken = new CancellationTokenSource();
            IsShowcaseAnimationPlaying = true;
            // The integer Random.Range excludes its upper bound, so with 3 clips it picks index 0,
            // 1 or 2; the guard skips playback when the list is empty.
            if (_showcaseAudioList.Count > 0)
                _showcaseAudioList[UnityEngine.Random.Range(0, _showcaseAudioList.Count)].Play();
        }

        [Callable]
        private void StopShowcase()
        {
            // The null check covers a StopShowcase that comes before any StartShowcase, for
            // example when Hide runs first.
            _showcasePlayingToken?.Cancel();
            IsShowcaseAnimationPlaying = false;
        }
        
        [Callable]
        private void DescriptionClick()
        {
        }
        
        protected override void Hide(bool toHistory)
        {
            StopShowcase();
        }

        private static HashSet<EntityType> CanBeRescued
        {
            set {}
            get { return null; }
        }

        private void HandleCheckBodyIsVisibleProp()
        {
            // The check uses the player's equipped operator, not the type being previewed.
            if (_canBeRescued.Contains(Player.Profile.Character._equippedOperator))
            {
                // The stored value defaults to 1, so the body shows unless the preference was
                // saved as 0 or lower.
                IsPlayerBodyVisible = PlayerPrefsWrapper.GetInt(
                    OperatorPreviewUIActions.SHOW_BODY_KEY,
                    1) > 0;
            }
            else
            {
                IsPlayerBodyVisible = false;
            }
        }

        protected override void Show(bool fromHistory)
        {
            // HistoryData must hold an EntityType here, or the cast throws.
            _previewOperatorInfo.Setup((EntityType)HistoryData);
            // the lobby's stage shows the operator behind the window
            if (Manager is LobbyUIManager lobby)
                lobby.OperatorPreview.ShowOperator((EntityType)HistoryData).Forget();
            // Visibility is set before OnPropertyChanged so bindings read the updated value.
            HandleCheckBodyIsVisibleProp();
            OnPropertyChanged();
        }

        /// <summary>
        /// True only when the equipped operator is in the rescue set and the saved preference is
        /// above zero.
        /// </summary>
        [Bindable]
        private bool IsPlayerBodyVisible { get; set; }

        private void FinishOpen()
        {
        }

        [Bindable]
        private bool IsShowcaseAnimationPlaying
        {
            get;
            set;
        }
    }
}

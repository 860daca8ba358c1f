/*
 * Shows a preview of one item as either a weapon or a wristband, driven by an argument list that
 * the nested Opener builds and Show reads back from HistoryData. Index 0 holds the item, index 1 a
 * previewing flag, and an optional index 2 a wristband flag. Show turns on the matching view model
 * and sets it up, and Hide stops the showcase. The showcase is an async loop that swings the
 * drag-rotate panel back and forth until the cancellation source shared by StartShowcase,
 * StopShowcase and Hide is cancelled.
 */
using Cysharp.Threading.Tasks;
using CombatMaster.GDI;
using CombatMaster.View.UI.ViewModels;
using Telnovik.Binding;
using Telnovik.UI;
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace CombatMaster.View.UI.Windows
{
    public class ItemPreviewWindow : UIWindow
    {
        private static HashSet<EntityType> ItemsWithDetails { get; set; }
        
        [SerializeField] private WeaponViewModel _weaponViewModel;
        [SerializeField] private WristbandViewModel _wristbandViewModel;
        
        [SerializeField] private OrbitRotateDragPanel _dragRotatePanel;

        [SerializeField] private AttachmentButtonsViewModel _attachmentButtonsViewModel;
        
        /// <summary>
        /// Stepped between Xs and Xl, with wrap-around, by ChangeWatchFaceType.
        /// </summary>
        private EntityType _watchFaceType;

        private PreviewArgs _previewArgs;

        private CancellationTokenSource _showcaseCTS;

        [Serializable]
        public class Opener : UIManager.OpenerBase<ItemPreviewWindow>
        {
            public void OpenWithWeapon(EntityType itemType)
            {
                // A false third element makes Show pick the weapon view.
                base.Open(new List<object>{itemType, false, false});
            }
            
            public void OpenWithWeapon(PreviewArgs previewArgs, bool previewing = false)
            {
                // This list has only two elements, so Show falls back to the weapon view.
                var data = new List<object> { previewArgs, previewing };
                base.Open(data);
            }
            public void OpenWithWristband(EntityType itemType)
            {
                base.Open(new List<object>{itemType, false, true});
            }
            
            public void OpenWithWristband(PreviewArgs previewArgs, bool previewing = false)
            {
                var data = new List<object> { previewArgs, previewing, true };
                base.Open(data);
            }
        }
        
        protected override void Show(bool fromHistory)
        {
            var args = (List<object>)HistoryData;
            // Index 0 may be a PreviewArgs or a boxed EntityType. For an EntityType the as-cast
            // gives null, so the item is wrapped in a new PreviewArgs.
            _previewArgs = args[0] as PreviewArgs ?? new PreviewArgs { Item = (EntityType)args[0] };
            // The count check covers two-element lists, which select the weapon view.
            var isWristband = args.Count > 2 && (bool)args[2];
            _weaponViewModel.gameObject.SetActive(!isWristband);
            _wristbandViewModel.gameObject.SetActive(isWristband);
            // Attachment buttons only apply to weapons.
            AttachmentButtonsVisible = !isWristband;
            if (isWristband)
                _wristbandViewModel.Setup(_previewArgs.Item);
            else
            {
                _weaponViewModel.Setup(new WeaponData { Id = _previewArgs.Item });
                _weaponViewModel.PreviewEquipmentAsync(false).Forget();
            }
            OnPropertyChanged();
        }
        
        protected override void Hide(bool toHistory)
        {
            StopShowcase();
        }

        [Callable]
        private void StartShowcase()
        {
            // The earlier run is cancelled before its source is replaced, so two loops never drive
            // the panel at once.
            _showcaseCTS?.Cancel();
            _showcaseCTS = new CancellationTokenSource();
            IsShowcaseAnimationPlaying = true;
            RunShowcase().Forget();
        }

        [Callable]
        private void StopShowcase()
        {
            _showcaseCTS?.Cancel();
            IsShowcaseAnimationPlaying = false;
        }

        [Bindable]
        private bool IsShowcaseButtonVisible => !(_dragRotatePanel.IsAutoRotating || _dragRotatePanel.DraggingX || _dragRotatePanel.DraggingY);

        [Bindable]
        private bool IsShowcaseAnimationPlaying { get; set; }

        [Callable]
        private void ChangeWatchFaceHighlight()
        {
            OnPropertyChanged();
        }
        
        [Callable]
        private void ChangeWatchFaceType(int direction)
        {
            // Zero and negative directions both step backward. Stepping by one relies on the enum
            // values from Xs to Xl being consecutive; past either end, the value wraps to the
            // other end.
            if (direction > 0)
            {
                if (_watchFaceType != EntityType.Xl)
                {
                    _watchFaceType += 1;
                }
                else
                {
                    _watchFaceType = EntityType.Xs;
                }
            }
            else
            {
                if (_watchFaceType != EntityType.Xs)
                {
                    _watchFaceType -= 1;
                }
                else
                {
                    _watchFaceType = EntityType.Xl;
                }
            }
            OnPropertyChanged();
        }

        [Bindable]
        private bool AttachmentButtonsVisible { get; set; }

        [Bindable]
        private string WeaponName
        {
            get
            {
                return _weaponViewModel.Name;
            }
        }

        private async UniTaskVoid RunShowcase()
        {
            // The token is captured once, so a later StartShowcase that replaces the source cannot
            // keep this loop alive.
            var token = _showcaseCTS.Token;
            await UniTask.Delay(TimeSpan.FromSeconds(_dragRotatePanel.DelayStart), cancellationToken: token);
            
            _dragRotatePanel.AutoRotationRange = 90f;
            _dragRotatePanel.RotationDuration = 3f;
            var sign = 1;
            
            // Cancellation is checked only between rotations. The target alternates between +90
            // and -90, for example first +90, then -90, then +90.
            while (!token.IsCancellationRequested)
            {
                _dragRotatePanel.RotationSpeed = 15f;
                _dragRotatePanel.RotationTo = sign * 90f;
                await _dragRotatePanel.StartAutoRotation();
                // The auto-rotation speed is reversed to match the flipped target.
                _dragRotatePanel.AutoRotationSpeed *= -1f;
                sign *= -1;
            }
        }
    }
}

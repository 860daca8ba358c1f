/*
 * Drives one battle-pass level entry in a scrolling list, exposing bindable state worked out from
 * its item and the shared pass data (current level, max level, purchase state). Setup must run
 * before any bindable property or Size is read, because they all dereference the stored item and
 * pass data. UpdateBattlePassData swaps in fresh pass data without touching the item.
 * DoSizeAnimation and Size both enlarge the entry when its level matches the pass's current level,
 * keeping the scroller's row height in step with the animated layout size.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using CombatMaster.View.UI.ViewModels;
using CombatMaster.Client.Profile.Store;
using CombatMaster.GDI.Loot;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Telnovik.Binding;
using Telnovik.Audio;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

namespace CombatMaster.View.UI.ViewModels
{
    public class BattlePassItemViewModel : APropertyBindableBehaviour, IEnhancedWidgetSize
    {
        #region Private Enums

        /// <summary>
        /// None marks levels above the current one, InProcess the current level, and Passed levels
        /// below it.
        /// </summary>
        private enum BattlePassItemStatus
        {
            None, InProcess, Passed
        }

        #endregion

        #region Inspector

        [SerializeField]
        private Vector2 _defaultSize;

        [SerializeField]
        private float _selectedSizeMultiplier;

        [SerializeField]
        private LayoutElement _layoutElement;

        [SerializeField]
        private LootItemViewModel _lootItemViewModel;

        [SerializeField]
        private AudioItem _itemAudio;

        [Header("Tween settings"), SerializeField]
        private Ease _selectTweenEase;

        [SerializeField]
        private float _selectTweenTime;

        [SerializeField]
        private TweenAnimsGroup _selectEffect;

        #endregion
        #region Private Fields

        private BattlePassItem _battlePassItem;
        private BattlePassData _battlePassData;

        /// <summary>
        /// Kept so a new size animation can kill one still running.
        /// </summary>
        private TweenerCore<Vector2, Vector2, VectorOptions> _sizeTween;

        private Action<short> _selectCallback;

        #endregion

        [Bindable, UsedImplicitly]
        private bool IsFreeItem => !_battlePassItem.IsPaid;

        [Bindable, UsedImplicitly]
        private int Level => _battlePassItem.Level;

        [Bindable, UsedImplicitly]
        private int MaxLevel => _battlePassData.MaxLevel;

        /// <summary>
        /// The 1f forces float division, e.g. level 5 of max 20 gives 0.25 rather than 0.
        /// </summary>
        [Bindable, UsedImplicitly]
        private float Percent => 1f * Level / MaxLevel;

        /// <summary>
        /// Selection follows the pass's current level, not a click.
        /// </summary>
        [Bindable, UsedImplicitly]
        private bool IsSelected => _battlePassData.Level == _battlePassItem.Level;

        [Bindable, UsedImplicitly]
        private Quadania.RewardItemType ItemRewardType => _battlePassItem.GetRewardedItemInfo().Reward;

        [Bindable, UsedImplicitly]
        private bool IsBattlePassBought => _battlePassData.IsBought;

        [Bindable, UsedImplicitly]
        private bool IsItemPassed => LevelAccess == BattlePassItemStatus.Passed;

        /// <summary>
        /// A level-zero item counts here even when it is paid.
        /// </summary>
        [Bindable, UsedImplicitly]
        private bool IsFreeOrInstant => !_battlePassItem.IsPaid || _battlePassItem.Level == 0;

        [Bindable, UsedImplicitly]
        private BattlePassItemStatus LevelAccess
        {
            get
            {
                var currentLevel = _battlePassData.Level;

                // Example with current level 7: level 5 gives Passed, 7 gives InProcess, 9 gives
                // None.
                if (Level < currentLevel)
                {
                    return BattlePassItemStatus.Passed;
                }

                return Level == currentLevel ? BattlePassItemStatus.InProcess : BattlePassItemStatus.None;
            }
        }

        [Callable, UsedImplicitly]
        public void SelectBattlePassItem() => _selectCallback.Invoke((short)Level);

        public void OpenPreview()
        {
            // Uses only the first loot item, the same one shown by _lootItemViewModel; First
            // throws if the list is empty.
            _battlePassItem.LootItems.First()!.OpenPreview();
        }

        public void Setup(BattlePassItem battlePassItem, BattlePassData battlePassData, [Optional] Action<short> selectCallback)
        {
            _battlePassItem = battlePassItem;
            _battlePassData = battlePassData;
            // A missing callback becomes a no-op so SelectBattlePassItem can invoke it without a
            // null check.
            _selectCallback = selectCallback ?? (_ => { });
            _lootItemViewModel.Setup(_battlePassItem.LootItems.First());

            UpdateBattlePassData(battlePassData);
        }

        public void UpdateBattlePassData(BattlePassData battlePassData)
        {
            _battlePassData = battlePassData;
        }

        public void EnableAnimationEffect()
        {
            _selectEffect.Enable(true);
        }

        /// <summary>
        /// Returns height only and ignores data; with height 100 and multiplier 1.5 a selected
        /// entry reports 150.
        /// </summary>
        public float Size(object data) 
            => IsSelected ? _defaultSize.y * _selectedSizeMultiplier : _defaultSize.y;

        public async UniTask DoSizeAnimation()
        {
            // Unlike Size, this scales both width and height.
            var targetSize = IsSelected ? _defaultSize * _selectedSizeMultiplier : _defaultSize;

            // Without this, two tweens would write preferred size at once.
            _sizeTween?.Kill();
            _sizeTween = DOTween.To(
                    () => new Vector2(_layoutElement.preferredWidth, _layoutElement.preferredHeight),
                    size =>
                    {
                        _layoutElement.preferredWidth = size.x;
                        _layoutElement.preferredHeight = size.y;
                    },
                    targetSize, _selectTweenTime)
                .SetEase(_selectTweenEase);

            await _sizeTween;
        }

        #region Bindable Methods

        [Bindable, UsedImplicitly]
        private bool IsLevelAccess(BattlePassItemStatus access) => LevelAccess == access;

        [Bindable, UsedImplicitly]
        private bool IsItemRewardType(Quadania.RewardItemType type) => ItemRewardType == type;

        #endregion
    }
}

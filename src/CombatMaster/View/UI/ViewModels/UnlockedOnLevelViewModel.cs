/*
 * Drives one level entry of the current battle pass, exposing bindable state, progress, remaining
 * XP and unlocked loot for a single level. Setup stores the level and a selection callback, then
 * notifies bindings. Select reports the level through that callback, and a parent can call
 * UpdateIsSelected on each entry so only the matching one is marked selected. Every derived
 * property reads the pass data fresh on each access rather than caching it.
 */
using System;
using UnityEngine;
using System.Linq;
using CombatMaster.Client.Profile.Store;
using CombatMaster.GDI.Managers;
using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    public class UnlockedOnLevelViewModel : APropertyBindableBehaviour
    {
        private bool allowLog;
        private int level;
        private Action<int> onSelect;

        /// <summary>
        /// Compares the player's pass level with this entry's level. With Pass.Level 5, entry level
        /// 3 is Passed, level 5 is InProcess and level 7 is Locked.
        /// </summary>
        [Bindable] private AccessState LevelAccess => Pass.Level > level ? AccessState.Passed : Pass.Level == level ? AccessState.InProcess : AccessState.Locked;

        private void SetHighlighted(bool value)
        {
        }

        [Bindable] public bool IsSelected { get; private set; }

        private bool GetIsUnlocked() =>
            default(bool);

        private int GetLevel() =>
            default(int);

        /// <summary>
        /// Passed levels show a full bar and locked levels an empty one. Only the level in progress
        /// shows the player's actual progress fraction.
        /// </summary>
        private float GetPercent() =>
            LevelAccess == AccessState.Passed ? 1f : LevelAccess == AccessState.InProcess ? Pass.ExperiencePercent : 0f;

        private void OnDisable()
        {
        }

        public void SetLevel(int levelId)
        {
        }

        [Bindable]
        private bool IsLevelAccess(AccessState access) => 
            LevelAccess == access;

        [Callable]
        public void Select()
        {
            // Passes this entry's level to the callback given in Setup, and does nothing if none
            // was given.
            onSelect?.Invoke(level);
        }

        private void SetLocked(bool value)
        {
        }

        [Bindable]
        private int Level => level;

        [Bindable]
        private UnityEngine.Sprite LevelIcon => default(UnityEngine.Sprite);

        private void Update()
        {
        }

        public void Setup(int levelId, Action<int> action = null)
        {
            level = levelId;
            onSelect = action;
            // Called only after both fields are set, so bindings see the new level and callback
            // together.
            OnPropertyChanged();
        }

        [Bindable]
        private bool IsGamepadInput { get; }

        [Bindable()]
        private string ExpToNextLevel => LevelAccess == AccessState.InProcess && Pass.Level < Pass.MaxLevel ? $"{Pass.MaxExperienceOnLevel - Pass.ExperienceOnLevel} XP" : string.Empty;

        private void ResetState()
        {
        }

        [Bindable()]
        private Telnovik.Binding.Collection UnlockedItems => new Collection(Pass.BattlePassInfo.AllBattlePassItems.Where(item => item.Level == level).SelectMany(item => item.LootItems));

        private bool IsAccess(AccessState access) =>
            default(bool);

        [Bindable]
        private float Percent => GetPercent();

        /// <summary>
        /// Looks up the profile entry whose id equals the current battle pass id, searching again
        /// on every access.
        /// </summary>
        private BattlePassData Pass => Player.Profile.Loot._battlePassDatas.Find(pass => pass.BattlePassId == GameBins.Entities.Loot.CurrentBattlePass);

        public bool GetIsSelected() =>
            default(bool);

        [Bindable]
        private Color LevelColor => default(Color);

        private void OnItemBind(GameObject item, object data, int index)
        {
        }

        private void ClearItems()
        {
        }

        public bool HasItems() =>
            default(bool);

        private int GetItemCount() =>
            default(int);

        public void UpdateIsSelected(int levelId)
        {
            // Sends the notification even when the value has not changed.
            IsSelected = levelId == level;
            OnPropertyChanged(nameof(IsSelected));
        }

        public void Deselect()
        {
        }

        private void OnItemUnbind(GameObject item, object data, int index)
        {
        }

        public void Show(int levelId)
        {
        }

        public void Hide(int levelId)
        {
        }

        private void OnItemSelect(GameObject item, object data, int index)
        {
        }

        private void OnItemRefresh(GameObject item, object data, int index)
        {
        }

        public void Init(int levelId, Action<int> action = null)
        {
        }

        private Color GetLevelColor() =>
            default(Color);

        private enum AccessState
        {
            Locked = 0,
            InProcess = 1,
            Passed = 2,
        }
    }
}

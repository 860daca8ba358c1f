using System;
using UnityEngine;
using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    public class UnlockedOnLevelViewModel : APropertyBindableBehaviour
    {
        private bool allowLog;
        private int level;
        private Action<int> onSelect;

        [Bindable] private AccessState LevelAccess { get; }

        private void SetHighlighted(bool value)
        {
        }

        [Bindable] public bool IsSelected { get; private set; }

        private bool GetIsUnlocked() =>
            default(bool);

        private int GetLevel() =>
            default(int);

        private float GetPercent() =>
            default(float);

        private void OnDisable()
        {
        }

        public void SetLevel(int levelId)
        {
        }

        [Bindable]
        private bool IsLevelAccess(AccessState access) => 
            default(bool);

        [Callable]
        public void Select()
        {
        }

        private void SetLocked(bool value)
        {
        }

        [Bindable]
        private int Level { get; }

        [Bindable]
        private UnityEngine.Sprite LevelIcon => default(UnityEngine.Sprite);

        private void Update()
        {
        }

        public void Setup(int levelId, Action<int> action = null)
        {
        }

        [Bindable]
        private bool IsGamepadInput { get; }

        [Bindable()]
        private string ExpToNextLevel { get; }

        private void ResetState()
        {
        }

        [Bindable()]
        private Telnovik.Binding.Collection UnlockedItems { get; }

        private bool IsAccess(AccessState access) =>
            default(bool);

        [Bindable]
        private float Percent { get; }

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

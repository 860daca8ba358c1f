/*
 * Lets a gamepad's shoulder buttons step through a row of tabs by clicking each tab's Button.
 * Awake gathers the tabs once. Each frame, Update shows or hides the shoulder prompts depending on
 * whether a pad is connected and adjusts the layout padding to match. Unless movement is blocked,
 * it turns a left or right shoulder press into a move to the previous or next tab, clamped at both
 * ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

namespace CombatMaster.View.Binders
{
    public class GamepadTabsBinder : MonoBehaviour
    {
        [SerializeField] private GameObject _shoulders;
        [SerializeField] private int _padding;
        /// <summary>
        /// When set, the prompts still show, but shoulder presses are ignored.
        /// </summary>
        [SerializeField] private bool _isBlockMove;

        private HorizontalLayoutGroup _layoutGroup;

        private readonly List<Transform> _tabs = new();

        /// <summary>
        /// Starts at 0 and changes only through MoveToTab, so it follows pad-driven selection, not
        /// tabs clicked in other ways.
        /// </summary>
        private int _index;

        private void SelectTab(int index)
        {
            // With an empty list nothing happens. Otherwise the ends clamp rather than wrap: with
            // 3 tabs at index 2, "next" asks for 3, which clamps to 2 and clicks the last tab
            // again.
            if (_tabs.Count > 0)
                MoveToTab(Mathf.Clamp(index, 0, _tabs.Count - 1));
        }

        private void OnTabSelected(int index)
        {
        }

        private void MoveToTab(int index)
        {
            _index = index;
            SetTabActive(index);
        }

        private void RefreshTabs()
        {
        }

        private void SetTabActive(int index)
        {
            // Selection fires the tab's onClick listeners, so those listeners do the actual
            // switching.
            _tabs[index].GetComponent<Button>()?.onClick.Invoke();
        }

        private void UpdateShoulders(int index)
        {
        }

        private void CollectTabs()
        {
            ClearTabs();
            // Only active direct children are taken, in sibling order, which defines previous and
            // next. Tabs activated after Awake are not included.
            foreach (Transform tab in transform)
                if (tab.gameObject.activeSelf)
                    _tabs.Add(tab);
        }

        private void ScrollToTab(int index)
        {
        }

        private void ShowShoulders()
        {
            _shoulders.SetActive(true);
            ApplyPadding();
        }

        // The pad's shoulders move to the previous or next tab; their prompts show while a pad is connected.
        private void Update()
        {
            if (Gamepad.current == null)
            {
                HideShoulders();
                return;
            }
            ShowShoulders();
            if (_isBlockMove)
                return;
            // If both shoulders are pressed in one frame, the left one wins.
            if (Gamepad.current.leftShoulder.wasPressedThisFrame)
                OnPreviousPressed();
            else if (Gamepad.current.rightShoulder.wasPressedThisFrame)
                OnNextPressed();
        }

        private void HideShoulders()
        {
            _shoulders.SetActive(false);
            ApplyPadding();
        }

        private void UpdateLayout()
        {
        }

        private void OnTabChanged(int index)
        {
        }

        private void SelectPreviousTab()
        {
            SelectTab(_index - 1);
        }

        private void SelectNextTab()
        {
            SelectTab(_index + 1);
        }

        private void Subscribe()
        {
        }

        private void Unsubscribe()
        {
        }

        private void Awake()
        {
            _layoutGroup = GetComponent<HorizontalLayoutGroup>();
            CollectTabs();
        }

        private void OnDeviceChanged()
        {
        }

        private void OnPreviousPressed()
        {
            SelectPreviousTab();
        }

        private void OnNextPressed()
        {
            SelectNextTab();
        }

        private void ApplyPadding()
        {
            if (_layoutGroup != null)
                _layoutGroup.padding.left = _layoutGroup.padding.right = _shoulders.activeSelf ? _padding : 0;
        }

        private void ResetSelection()
        {
        }

        private void UpdateVisibility()
        {
        }

        private void ClearTabs()
        {
            _tabs.Clear();
        }
    }
}

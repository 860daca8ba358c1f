using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CombatMaster.View.Binders
{
    public class GamepadTabsBinder : MonoBehaviour
    {
        [SerializeField] private GameObject _shoulders;
        [SerializeField] private int _padding;
        [SerializeField] private bool _isBlockMove;

        private HorizontalLayoutGroup _layoutGroup;

        private readonly List<Transform> _tabs;

        private void SelectTab(int index)
        {
        }

        private void OnTabSelected(int index)
        {
        }

        private void MoveToTab(int index)
        {
        }

        private void RefreshTabs()
        {
        }

        private void SetTabActive(int index)
        {
        }

        private void UpdateShoulders(int index)
        {
        }

        private void CollectTabs()
        {
        }

        private void ScrollToTab(int index)
        {
        }

        private void ShowShoulders()
        {
        }

        private void Update()
        {
        }

        private void HideShoulders()
        {
        }

        private void UpdateLayout()
        {
        }

        private void OnTabChanged(int index)
        {
        }

        private void SelectPreviousTab()
        {
        }

        private void SelectNextTab()
        {
        }

        private void Subscribe()
        {
        }

        private void Unsubscribe()
        {
        }

        private void Awake()
        {
        }

        private void OnDeviceChanged()
        {
        }

        private void OnPreviousPressed()
        {
        }

        private void OnNextPressed()
        {
        }

        private void ApplyPadding()
        {
        }

        private void ResetSelection()
        {
        }

        private void UpdateVisibility()
        {
        }

        private void ClearTabs()
        {
        }
    }
}

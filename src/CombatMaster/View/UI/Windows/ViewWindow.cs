/*
 * Shows one named child of this object at a time as an overlay, reached through a static instance
 * set in Awake. OpenWindow_asOverlay stores confirm and cancel callbacks, which the bound Confirm
 * and Cancel calls run. The async variant instead waits until the shown child becomes inactive and
 * then reads that child's result.
 */
using System;
using Cysharp.Threading.Tasks;
using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine;

namespace CombatMaster.View.UI.Windows
{
    public class ViewWindow : APropertyBindableBehaviour
    {
        /// <summary>
        /// Set by the last ViewWindow to run Awake; any static call made before an Awake throws
        /// NullReferenceException.
        /// </summary>
        private static ViewWindow _instance;
        private GameObject _view;
        private Action _onConfirm;
        private Action _onCancel;

        private void Awake() => _instance = this;

        public static void OpenWindow_asOverlay(string name, Action onConfirm, Action onCancel)
        {
            _instance.ShowView(name);
            _instance._onConfirm = onConfirm;
            _instance._onCancel = onCancel;
        }

        public static async UniTask<TResult> OpenWindow_asOverlayAsync<TView, TResult>(WindowName name, Action<TView> setup)
            where TView : UIManager.IUIWindowWithResult<TResult>
        {
            // name.ToString() gives the enum member's name, which must match the name of a child.
            var shown = _instance.ShowView(name.ToString());
            var view = shown.GetComponent<TView>();
            setup(view);
            // Completes once the child is deactivated, either by CloseOverlayWithConfirmation or
            // by a later ShowView that replaces it.
            await UniTask.WaitUntil(() => !shown.activeSelf);
            return view.GetResult();
        }

        public static void CloseOverlayWithConfirmation(bool confirmed)
        {
            if (_instance._view) _instance._view.SetActive(false);
            _instance._view = null;
        }

        [Callable]
        private void Confirm() => _onConfirm?.Invoke();

        [Callable]
        private void Cancel() => _onCancel?.Invoke();

        /// <summary>
        /// Closes any current overlay first, so at most one is active; transform.Find returns null
        /// for an unknown name, and .gameObject then throws.
        /// </summary>
        private GameObject ShowView(string name)
        {
            CloseOverlayWithConfirmation(false);
            _view = transform.Find(name).gameObject;
            _view.SetActive(true);
            return _view;
        }
    }
}

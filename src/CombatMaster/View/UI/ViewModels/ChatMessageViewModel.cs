/*
 * Shows a single chat message and forwards clicks on its options control. Setup stores the message
 * and an optional callback, then Refresh writes the message text into the label, passes the
 * sender's id and name to the nested friend-info view, and raises a property-change notification
 * for bound views. OptionsClick, exposed to bindings, hands the stored message back to that
 * callback.
 */
namespace CombatMaster.View.UI.ViewModels
{
    using System;
    using Cysharp.Threading.Tasks;
    using EnhancedUI.EnhancedScroller;
    using Telnovik.Binding;
    using TMPro;
    using UnityEngine;
    using System.Runtime.InteropServices;

    public class ChatMessageViewModel : APropertyBindableBehaviour, IEnhancedWidgetSize
    {
        [UnityEngine.SerializeField]
        private FriendInfoViewModel _friendInfoViewModel;
        [UnityEngine.SerializeField]
        private TextMeshProUGUI _textMeshProUGUI;

        /// <summary>
        /// Set only by Setup and may be null; the derived text properties below use
        /// null-conditional access, so they then yield null instead of throwing.
        /// </summary>
        private ChatMessage _message;

        [Bindable]
        private string InputMessage {
            get;
        } = null;

        /// <summary>
        /// Null when the caller omits the argument, in which case OptionsClick does nothing.
        /// </summary>
        private Action<ChatMessage> _onOptionsClick;

        private string MessageText => _message?.Text;

        private string SenderName => _message?.SenderName;

        /// <summary>
        /// The "HH:mm" format gives 24-hour hours and minutes, so 14:05:37 shows as "14:05". With
        /// no message the whole expression is null.
        /// </summary>
        private string TimeText => _message?.Time.ToString("HH:mm");

        private void Initialize()
        {
        }

        public void Setup(
            ChatMessage chatMessage,
            [Optional] Action<ChatMessage> onOptionsClick
        )
        {
            _message = chatMessage;
            _onOptionsClick = onOptionsClick;
            // Both fields are assigned before Refresh because Refresh and the properties it reads
            // depend on them.
            Refresh();
        }

        public void SetMessage(ChatMessage chatMessage, [Optional] Action<ChatMessage> callback)
        {
        }

        public void ApplyMessage(ChatMessage chatMessage, [Optional] Action<ChatMessage> callback)
        {
        }

        public void FillMessage(ChatMessage chatMessage, [Optional] Action<ChatMessage> callback)
        {
        }

        public void UpdateMessage(ChatMessage chatMessage, [Optional] Action<ChatMessage> callback)
        {
        }

        /// <summary>
        /// Passes the message held at click time, which is null if Setup has not run yet.
        /// </summary>
        [Callable]
        private void OptionsClick()
        {
            _onOptionsClick?.Invoke(_message);
        }

        public async UniTask DoSizeAnimation()
        {
        }

        private void Update()
        {
        }

        public async UniTask ShowPopup()
        {
        }

        public async UniTask StartAnimation()
        {
        }

        public async UniTask HideAnimation()
        {
        }

        public async UniTask RunAnimation()
        {
        }

        public async UniTask FadeIn()
        {
        }

        public async UniTask FadeOut()
        {
        }

        public async UniTask CollapseAnimation()
        {
        }

        public async UniTask ExpandAnimation()
        {
        }

        public float Size(object data) => GetSize(data);

        private float GetSize(object data)
        {
            return 0f;
        }

        private float GetHeight(object data)
        {
            return 0f;
        }

        private float GetWidth(object data)
        {
            return 0f;
        }

        private float GetPreferredHeight(object data)
        {
            return 0f;
        }

        private float GetPreferredWidth(object data)
        {
            return 0f;
        }

        private float GetMinHeight(object data)
        {
            return 0f;
        }

        private void OnShown()
        {
        }

        private void Refresh()
        {
            UpdateText();
            UpdateFriendInfo();
            // Raised last, so bindings are notified only after the label and friend-info view have
            // been updated.
            OnPropertyChanged();
        }

        private void OnHidden()
        {
        }

        private void UpdateText()
        {
            // Unity's object truth test is false for an unassigned or destroyed component, so a
            // missing serialized reference is skipped rather than throwing.
            if (_textMeshProUGUI)
                _textMeshProUGUI.text = MessageText;
        }

        private void UpdateFriendInfo()
        {
            // A new FriendData is built on every refresh; with no message, both its Id and Name
            // are null.
            if (_friendInfoViewModel)
                _friendInfoViewModel.Setup(new FriendData { Id = _message?.SenderId, Name = SenderName });
        }

        private void OnAnimationStarted()
        {
        }

        private void OnAnimationFinished()
        {
        }

        private void UpdateLayout()
        {
        }

        private void OnPopupClosed()
        {
        }

        private void OnCollapsed()
        {
        }

        private void OnExpanded()
        {
        }

        private void ClearText()
        {
        }

        private void ResetState()
        {
        }

        private void OnCleared()
        {
        }

        private void OnReset()
        {
        }
    }
}

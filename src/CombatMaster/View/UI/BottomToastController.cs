/*
 * Shows bottom toast messages through a bindable Message property on a lazily created singleton.
 */
using Telnovik.Binding;
using UnityEngine;

namespace CombatMaster.View.UI
{
    public class BottomToastController : APropertyBindableBehaviour
    {
        private static BottomToastController _instance;

        /// <summary>
        /// Unity's bool operator treats a destroyed instance as false, so a fresh GameObject is
        /// created then.
        /// </summary>
        public static BottomToastController Instance => _instance ? _instance : _instance = new GameObject(nameof(BottomToastController)).AddComponent<BottomToastController>();

        [Bindable]
        public string Message { get; private set; }

        public void PushMessage(string message)
        {
            Message = message;
            // Raised even when the text is unchanged, so bindings refresh for a repeated message.
            OnPropertyChanged(nameof(Message));
        }
    }
}

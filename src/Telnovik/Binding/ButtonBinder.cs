/*
 * Binds a Button to its holder through the path. A [Callable] method taking a bool is called with
 * true on press and false on release; otherwise a parameterless one is called on each click.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Telnovik.Binding
{
    [RequireComponent(typeof(Button))]
    public class ButtonBinder : ABinder, IPointerDownHandler, IPointerUpHandler
    {
        private Action _call;
        private Action<bool> _hold;

        private void Awake() => GetComponent<Button>().onClick.AddListener(() => _call?.Invoke());

        protected override void Bind(bool unbind)
        {
            _hold = unbind ? null : My.Caller<bool>(transform);
            // If a hold method was found, clicks call nothing, so a button never drives both
            // kinds.
            _call = unbind || _hold != null ? null : My.Caller(transform);
        }

        public void OnPointerDown(PointerEventData eventData) => _hold?.Invoke(true);

        public void OnPointerUp(PointerEventData eventData) => _hold?.Invoke(false);
    }
}

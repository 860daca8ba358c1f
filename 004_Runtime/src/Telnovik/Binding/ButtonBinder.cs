using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Telnovik.Binding
{
    /// <summary>
    /// Calls the bound [Callable] method ("Name" or "Name(argument)") when the Button beside it is clicked. A method of
    /// one bool named alone (the HUD's "ButtonShoot") is held instead: called with true as the pointer goes down on the
    /// button, with false as it goes up.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class ButtonBinder : ABinder, IPointerDownHandler, IPointerUpHandler
    {
        private Action _call;
        private Action<bool> _hold;

        private void Awake() => GetComponent<Button>().onClick.AddListener(() => _call?.Invoke());

        protected override void Bind(bool unbind)
        {
            _hold = unbind ? null : My.Caller<bool>(transform);
            _call = unbind || _hold != null ? null : My.Caller(transform);
        }

        public void OnPointerDown(PointerEventData eventData) => _hold?.Invoke(true);

        public void OnPointerUp(PointerEventData eventData) => _hold?.Invoke(false);
    }
}

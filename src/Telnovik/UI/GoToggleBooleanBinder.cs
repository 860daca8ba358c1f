/*
 * Passes the Unity Toggle's value changes, optionally inverted, to the bound bool setter.
 */
using System;
using Telnovik.Binding;
using UnityEngine;

namespace Telnovik.UI
{
    [BindTo(typeof(bool))]
    public class GoToggleBooleanBinder : ABinder
    {
        [SerializeField] private GoToggle _toggle;
        [SerializeField] private bool _revert;

        private Func<bool> _getter;
        private Action<bool> _setter;

        private void Awake()
        {
            // Setter calls _setter without a null check, so Bind must have run before the toggle
            // first changes value.
            _toggle.Toggle.onValueChanged.AddListener(Setter);
        }

        protected override void Bind(bool unbind)
        {
            _setter = My.Setter<bool>(transform);
            _getter = My.Getter<bool>(transform);

            SetupSetter(_setter);
        }

        private void Setter(bool isOn)
        {
            // With _revert set, a toggle turned on writes false, and one turned off writes true.
            bool actualValue = _revert ? !isOn : isOn;
            _setter.Invoke(actualValue);
        }
    }
}

/*
 * Radio-style group of GoToggles that selects by index. SwitchTo(int) turns on members whose index
 * matches and turns the rest off. A click also writes the chosen index to the bound int. Binding
 * registers SwitchTo(int) as the setter, so changes to the bound value drive the selection too.
 */
using System;
using System.Collections.Generic;
using Telnovik.Binding;
using UnityEngine;
using UnityEngine.Assertions;

namespace Telnovik.UI
{
    [BindTo(typeof(int))]
    public class GoToggleGroup : ABinder
    {
        private readonly List<GoToggle> _toggles = new List<GoToggle>();
        private Action<int> _setter;
        private Func<int> _getter;

        /// <summary>
        /// Duplicate registrations are ignored.
        /// </summary>
        public void AddToggle(GoToggle toggle)
        {
            if (_toggles.Contains(toggle))
                return;

            _toggles.Add(toggle);
        }

        public void RemoveToggle(GoToggle toggle)
        {
            if (_toggles.Contains(toggle))
                _toggles.Remove(toggle);
        }

        /// <summary>
        /// Updates the members first, then writes the index to the binding, which is skipped when
        /// the group is not bound.
        /// </summary>
        public void SwitchTo(GoToggle goToggle)
        {
            Helper.Assert(goToggle.ToggleGroupIndex >= 0, "goToggle.ToggleGroupIndex >= 0");
            SwitchTo(goToggle.ToggleGroupIndex);
            _setter?.Invoke(goToggle.ToggleGroupIndex);
        }

        public void SwitchTo(int index)
        {
            for (int i = 0; i < _toggles.Count; i++)
            {
                var toggle = _toggles[i];
                // Every toggle sharing the index turns on, and an index that no toggle has turns
                // them all off.
                toggle.SetState(toggle.ToggleGroupIndex == index);
            }
        }

        protected override void Bind(bool unbind)
        {
            _setter = My.Setter<int>(transform);
            _getter = My.Getter<int>(transform);

            SetupGetters(_getter);
            SetupSetter<int>(SwitchTo);
        }

        private void Awake()
        {
            // Writes the current bound value back through the setter, but only if Bind has already
            // assigned _getter.
            if (_getter != null) _setter?.Invoke(_getter());
        }
    }
}

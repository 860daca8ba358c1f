/*
 * Base for components that copy a value from a bindable holder into their own object. Start binds
 * to the nearest holder among the parents. BindTo swaps holders by unbinding and rebinding, then
 * copies the getter's value into the setter when both are set and the change name is null or
 * equals this binder's member.
 */
using System;
using UnityEngine;

namespace Telnovik.Binding
{
    public abstract class ABinder : MonoBehaviour, IBindableBase
    {
        [SerializeField] protected BindingPath _input = new BindingPath();

        protected IBindablePropertyHolder _context;

        private Func<object> _getter;
        private Action<object> _setter;

        protected BindingPath My => _input;

        protected abstract void Bind(bool unbind);

        protected virtual void LateUpdate()
        {
        }

        /// <summary>
        /// Wraps a typed getter so it returns object; a null getter clears it.
        /// </summary>
        protected void SetupGetters<T>(Func<T> getter) => _getter = getter == null ? null : () => getter();

        /// <summary>
        /// The cast throws if the value is not a T.
        /// </summary>
        protected void SetupSetter<T>(Action<T> setter) => _setter = setter == null ? null : value => setter((T)value);

        public void BindTo(IBindablePropertyHolder holder, string changed = null)
        {
            // Binding again to the same holder skips Bind and only refreshes the value.
            if (_context != holder)
            {
                if (_context != null)
                    Bind(true);
                _context = holder;
                Bind(false);
            }

            if (_getter != null && _setter != null && (changed == null || changed == _input.Member))
                _setter(_getter());
        }

        /// <summary>
        /// Passing true includes inactive parents.
        /// </summary>
        private void Start() => BindTo(GetComponentInParent<IBindablePropertyHolder>(true));
    }
}

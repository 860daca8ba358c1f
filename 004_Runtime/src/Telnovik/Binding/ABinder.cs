using System;
using UnityEngine;

namespace Telnovik.Binding
{
    /// <summary>
    /// A component that joins a widget to a member of the nearest view model above it (its <see cref="_input"/>).
    /// It binds itself on Start, and whenever that view model notifies a change. <see cref="Bind"/> sets the
    /// binding up; the value of the source given to <see cref="SetupGetters{T}"/> then goes to the sink given to
    /// <see cref="SetupSetter{T}"/> when bound and on each change notification of its member.
    /// </summary>
    public abstract class ABinder : MonoBehaviour, IBindableBase
    {
        [SerializeField] protected BindingPath _input = new BindingPath();

        protected IBindablePropertyHolder _context;

        private Func<object> _getter;
        private Action<object> _setter;

        /// <summary>This binder's path: <c>My.Getter&lt;T&gt;(transform)</c> reads its member, <c>My.Setter</c> writes it.</summary>
        protected BindingPath My => _input;

        /// <summary>Sets the binding up (<paramref name="unbind"/> false), or drops it before binding elsewhere (true).</summary>
        protected abstract void Bind(bool unbind);

        protected virtual void LateUpdate()
        {
        }

        protected void SetupGetters<T>(Func<T> getter) => _getter = getter == null ? null : () => getter();

        protected void SetupSetter<T>(Action<T> setter) => _setter = setter == null ? null : value => setter((T)value);

        public void BindTo(IBindablePropertyHolder holder, string changed = null)
        {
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

        private void Start() => BindTo(GetComponentInParent<IBindablePropertyHolder>(true));
    }
}

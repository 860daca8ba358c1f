/*
 * A serialized path, trimmed, that names a member of the nearest IBindablePropertyHolder at or
 * above a transform, inactive ones included. PropertyContext turns it into a getter, setter or
 * call delegate.
 */
using System;
using UnityEngine;

namespace Telnovik.Binding
{
    [Serializable]
    public class BindingPath
    {
        [SerializeField] private string _path;

        public string Stripped => _path?.Trim();

        /// <summary>
        /// Example: ' SetTab(2) ' gives Member 'SetTab', dropping the argument.
        /// </summary>
        public string Member => Stripped?.Split('(')[0].Trim();

        public Func<T> Getter<T>(Transform from) => PropertyContext.GetGetFunc<T>(Holder(from), Stripped);

        public Action<T> Setter<T>(Transform from) => PropertyContext.GetSetFunc<T>(Holder(from), Stripped);

        public Action Caller(Transform from) => PropertyContext.GetCallAction(Holder(from), Stripped);

        public Action<T> Caller<T>(Transform from) => PropertyContext.GetCallAction<T>(Holder(from), Stripped);

        private static IBindablePropertyHolder Holder(Transform from) => from.GetComponentInParent<IBindablePropertyHolder>(true);
    }
}

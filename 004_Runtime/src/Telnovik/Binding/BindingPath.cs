using System;
using UnityEngine;

namespace Telnovik.Binding
{
    /// <summary>
    /// A binder's input: the path of the view-model member it is bound to ("Name" or "Name(argument)", see
    /// <see cref="PropertyContext"/>), resolved on the nearest view model above a transform.
    /// </summary>
    [Serializable]
    public class BindingPath
    {
        [SerializeField] private string _path;

        /// <summary>The path without surrounding blanks.</summary>
        public string Stripped => _path?.Trim();

        /// <summary>The member the path names, which change notifications name.</summary>
        public string Member => Stripped?.Split('(')[0].Trim();

        public Func<T> Getter<T>(Transform from) => PropertyContext.GetGetFunc<T>(Holder(from), Stripped);

        public Action<T> Setter<T>(Transform from) => PropertyContext.GetSetFunc<T>(Holder(from), Stripped);

        public Action Caller(Transform from) => PropertyContext.GetCallAction(Holder(from), Stripped);

        public Action<T> Caller<T>(Transform from) => PropertyContext.GetCallAction<T>(Holder(from), Stripped);

        private static IBindablePropertyHolder Holder(Transform from) => from.GetComponentInParent<IBindablePropertyHolder>(true);
    }
}

using System.Collections.Generic;
using UnityEngine;

namespace Telnovik.Binding
{
    public static class BindingExtensions
    {
        /// <summary>
        /// The T components of this object and of its children, inactive ones too, leaving out the children that
        /// hold another view model: what lies beneath that one is its own.
        /// </summary>
        public static IEnumerable<T> GetComponentsOnHierarchy<T>(this Component component)
        {
            foreach (var found in component.GetComponents<T>())
                yield return found;
            foreach (Transform child in component.transform)
                if (child.GetComponent<IBindablePropertyHolder>() == null)
                    foreach (var found in child.GetComponentsOnHierarchy<T>())
                        yield return found;
        }

        public static void BindAll(this IEnumerable<IBindableBase> binders, IBindablePropertyHolder holder, string changed = null)
        {
            foreach (var binder in binders)
                binder.BindTo(holder, changed);
        }
    }
}

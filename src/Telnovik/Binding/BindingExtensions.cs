/*
 * Gathers components of type T from a component's object and its children, skipping any child that
 * has its own IBindablePropertyHolder along with everything under that child. BindAll then binds
 * each gathered binder to one holder.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Telnovik.Binding
{
    public static class BindingExtensions
    {
        public static IEnumerable<T> GetComponentsOnHierarchy<T>(this Component component)
        {
            foreach (var found in component.GetComponents<T>())
                yield return found;
            // A child with its own holder belongs to that holder, so its binders bind there and
            // not here.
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

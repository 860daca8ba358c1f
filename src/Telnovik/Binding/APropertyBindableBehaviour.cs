/*
 * Holder that refreshes binders. OnPropertyChanged passes this holder and the changed name to
 * BindAll, over the IBindableBase components that GetComponentsOnHierarchy finds. The other
 * refresh methods are aliases: two of them forward a name and the rest pass none.
 */
using UnityEngine;

namespace Telnovik.Binding
{
    public abstract class APropertyBindableBehaviour : MonoBehaviour, IBindablePropertyHolder
    {
        public void OnPropertyChanged(string name = null) =>
            this.GetComponentsOnHierarchy<IBindableBase>().BindAll(this, name);

        public void NotifyPropertyChanged(string name) => OnPropertyChanged(name);

        public void RaisePropertyChangedEvent(string name) => OnPropertyChanged(name);

        public void RefreshAll() => OnPropertyChanged();

        public void Invalidate() => OnPropertyChanged();

        public void UpdateBindings() => OnPropertyChanged();

        public void RebindAll() => OnPropertyChanged();

        public virtual void MakeBindReadyAndRebindAll() => OnPropertyChanged();

        /// <summary>
        /// Searches this object as well, includes inactive children, and returns the first match or
        /// null.
        /// </summary>
        public T ViewModel<T>() where T : APropertyBindableBehaviour => GetComponentInChildren<T>(true);
    }
}

using UnityEngine;

namespace Telnovik.Binding
{
    /// <summary>
    /// A view model: its [Bindable] properties and one-argument methods and its [Callable] methods, private ones
    /// too, are what the binders beneath it read and call (see <see cref="PropertyContext"/>). A change
    /// notification, under any of the names callers use, binds those binders to it and pushes the current values
    /// to them: to all when no name is given, else to those bound to that member.
    /// </summary>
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

        /// <summary>The view model of type T on this object or beneath it, or null.</summary>
        public T ViewModel<T>() where T : APropertyBindableBehaviour => GetComponentInChildren<T>(true);
    }
}

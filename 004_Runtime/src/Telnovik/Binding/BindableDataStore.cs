namespace Telnovik.Binding
{
    /// <summary>A view model with no code of its own: a prefab's binders bind to it (XPCounter's highlight prefab).</summary>
    public class BindableDataStore : APropertyBindableBehaviour
    {
    }
}

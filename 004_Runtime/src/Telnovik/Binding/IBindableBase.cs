namespace Telnovik.Binding
{
    /// <summary>A binder: bound to a view model, then handed its change notifications.</summary>
    public interface IBindableBase
    {
        /// <summary>
        /// Binds to <paramref name="holder"/> (once per holder) and pushes the current value if the notification
        /// is about its member (<paramref name="changed"/>), or about every member (null).
        /// </summary>
        void BindTo(IBindablePropertyHolder holder, string changed = null);
    }
}

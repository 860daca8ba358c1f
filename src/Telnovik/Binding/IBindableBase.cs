/*
 * Something that binds to a holder. BindAll passes every binder the same holder and changed value.
 */
namespace Telnovik.Binding
{
    public interface IBindableBase
    {
        void BindTo(IBindablePropertyHolder holder, string changed = null);
    }
}

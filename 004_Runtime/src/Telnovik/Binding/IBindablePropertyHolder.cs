namespace Telnovik.Binding
{
    /// <summary>What binders bind to: a view model, whose bindable and callable members they reach by path.</summary>
    public interface IBindablePropertyHolder
    {
    }
}

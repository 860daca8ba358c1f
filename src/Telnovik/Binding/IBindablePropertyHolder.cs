/*
 * Marker with no members: binding paths resolve against its component, and it stops the child
 * search in GetComponentsOnHierarchy.
 */
namespace Telnovik.Binding
{
    public interface IBindablePropertyHolder
    {
    }
}

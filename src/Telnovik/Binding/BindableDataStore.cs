/*
 * Property holder with no members beyond its base class.
 */
namespace Telnovik.Binding
{
    public class BindableDataStore : APropertyBindableBehaviour
    {
    }
}

/*
 * Gives any implementing type a read-only integer Id.
 */
namespace Quadania
{
    public interface IIdentifiable {
        int Id { get; }
    }
}

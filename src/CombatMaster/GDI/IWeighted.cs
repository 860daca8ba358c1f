/*
 * Contract for any type that exposes a read-only integer Weight.
 */
namespace CombatMaster.GDI
{
    public interface IWeighted
    {
        int Weight { get; }
    }
}

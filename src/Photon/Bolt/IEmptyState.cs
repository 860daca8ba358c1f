/*
 * State interface with no properties beyond IState.
 */
namespace Photon.Bolt
{
    public interface IEmptyState : IState
    {
    }
}

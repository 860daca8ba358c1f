namespace Photon.Bolt
{
    /// <summary>
    /// The state of an entity that replicates nothing
    /// </summary>
    public interface IEmptyState : IState
    {
    }
}

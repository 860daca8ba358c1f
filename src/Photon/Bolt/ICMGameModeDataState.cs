/*
 * Adds an alive count and the next weapon box time to the base state.
 */
namespace Photon.Bolt
{
    public interface ICMGameModeDataState : IBaseGameModeState
    {
        int AliveCount { get; set; }
        float NextWeaponBoxTime { get; set; }
    }
}

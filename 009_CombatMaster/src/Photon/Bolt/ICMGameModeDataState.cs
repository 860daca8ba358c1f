namespace Photon.Bolt
{
    /// <summary>
    /// Combat Master: how many players still have lives and when the next weapon box drops
    /// </summary>
    public interface ICMGameModeDataState : IBaseGameModeState
    {
        int AliveCount { get; set; }
        float NextWeaponBoxTime { get; set; }
    }
}

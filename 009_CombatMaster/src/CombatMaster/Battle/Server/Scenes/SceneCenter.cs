using Photon.Bolt;

namespace CombatMaster.Battle.Server.Scenes
{
    /// <summary>
    /// The battle scene this peer plays: which mode its session runs
    /// </summary>
    public class SceneCenter
    {
        public static SceneCenter Instance { get; } = new SceneCenter();

        public bool IsBattleRoyale => BoltNetwork.SessionToken is IBaseGameModeState { Mode: Quadania.GameMode.BattleRoyale };
    }
}

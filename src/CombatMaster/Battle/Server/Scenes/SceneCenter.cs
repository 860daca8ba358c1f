/*
 * Provides one shared instance whose IsBattleRoyale is true only when the Bolt session token is an
 * IBaseGameModeState in BattleRoyale mode.
 */
using Photon.Bolt;

namespace CombatMaster.Battle.Server.Scenes
{
    public class SceneCenter
    {
        public static SceneCenter Instance { get; } = new SceneCenter();

        public bool IsBattleRoyale => BoltNetwork.SessionToken is IBaseGameModeState { Mode: Quadania.GameMode.BattleRoyale };
    }
}

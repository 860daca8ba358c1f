using System.Collections.Generic;
using System.Linq;

namespace CombatMaster.Battle.Gameplay.Player
{
    /// <summary>
    /// The players of the match that other peers control, as this peer sees them
    /// </summary>
    public class NetworkPlayerManager : MonoSingleton<NetworkPlayerManager>
    {
        public IEnumerable<PlayerRoot> NetworkPlayers => FindObjectsOfType<PlayerRoot>().Where(player => player.entity != null && !player.entity.HasControl);
    }
}

/*
 * Singleton whose property searches the scene on each access and yields the player roots whose
 * entity this peer does not control.
 */
using System.Collections.Generic;
using System.Linq;

namespace CombatMaster.Battle.Gameplay.Player
{
    public class NetworkPlayerManager : MonoSingleton<NetworkPlayerManager>
    {
        public IEnumerable<PlayerRoot> NetworkPlayers => FindObjectsOfType<PlayerRoot>().Where(player => player.entity != null && !player.entity.HasControl);
    }
}

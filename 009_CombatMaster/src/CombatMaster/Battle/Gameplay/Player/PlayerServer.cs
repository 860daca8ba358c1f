using System.Linq;
using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Player
{
    /// <summary>
    /// The players of the match on this peer
    /// </summary>
    public static class PlayerServer
    {
        /// <summary>The player this peer controls, or null before it joined.</summary>
        public static PlayerRoot GetMyPlayerInstance() =>
            Object.FindObjectsOfType<PlayerRoot>().FirstOrDefault(player => player.entity != null && player.entity.HasControl);
    }
}

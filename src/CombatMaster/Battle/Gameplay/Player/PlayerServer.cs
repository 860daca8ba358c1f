/*
 * Searches the scene for the first player root whose entity this peer controls, returning null
 * when there is none.
 */
using System.Linq;
using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Player
{
    public static class PlayerServer
    {
        public static PlayerRoot GetMyPlayerInstance() =>
            Object.FindObjectsOfType<PlayerRoot>().FirstOrDefault(player => player.entity != null && player.entity.HasControl);
    }
}

/*
 * Stores the PlayerRoot given to Init for later reads through Player.
 */
using CombatMaster.Battle.Gameplay.Player;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    public class CompassPlayerIndicator : MonoBehaviour
    {
        public PlayerRoot Player { get; private set; }

        public void Init(PlayerRoot player) => Player = player;
    }
}

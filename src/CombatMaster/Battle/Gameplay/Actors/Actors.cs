/*
 * Per-player accessor built lazily by the player root. The active weapon is looked up through the
 * arming component on every access. The secondary group finds a wristband watch among the player's
 * children.
 */
using CombatMaster.Battle.Gameplay.Player;

namespace CombatMaster.Battle.Gameplay.Actors
{
    public class Actors
    {
        public class Secondary
        {
            private readonly PlayerRoot _player;

            internal Secondary(PlayerRoot player) => _player = player;

            /// <summary>
            /// This searches on every access and includes inactive children; it returns null when
            /// the player has no watch.
            /// </summary>
            public WatchesWristbandView CheckWatch => _player.GetComponentInChildren<WatchesWristbandView>(true);
        }

        private readonly PlayerRoot _player;

        public Actors(PlayerRoot player)
        {
            _player = player;
            SecondaryWeapons = new Secondary(player);
        }

        public ActorPlayerWeapon ActiveWeapon => _player.Arming?.CurrentWeapon?.GetComponent<ActorPlayerWeapon>();

        public Secondary SecondaryWeapons { get; }
    }
}

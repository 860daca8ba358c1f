using CombatMaster.Battle.Gameplay.Player;

namespace CombatMaster.Battle.Gameplay.Actors
{
    /// <summary>
    /// What a player holds: the weapon in hand (the actor beside the weapon the arming took out) and the secondary
    /// actors (the watch of the wristband, to check)
    /// </summary>
    public class Actors
    {
        public class Secondary
        {
            private readonly PlayerRoot _player;

            internal Secondary(PlayerRoot player) => _player = player;

            public WatchesWristbandView CheckWatch => _player.GetComponentInChildren<WatchesWristbandView>(true);
        }

        private readonly PlayerRoot _player;

        public Actors(PlayerRoot player) => (_player, SecondaryWeapons) = (player, new Secondary(player));

        public ActorPlayerWeapon ActiveWeapon => _player.Arming?.CurrentWeapon?.GetComponent<ActorPlayerWeapon>();

        public Secondary SecondaryWeapons { get; }
    }
}

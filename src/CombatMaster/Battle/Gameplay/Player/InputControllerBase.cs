/*
 * Mutable set of input flags for one player. Most are plain settable booleans; only pick-up
 * availability is computed, from the player's arming component. The arming simulation reads
 * crouch, shooting, perk and watch values from it.
 */
namespace CombatMaster.Battle.Gameplay.Player
{
    public class InputControllerBase
    {
        public class ControllerValues
        {
            public bool SniperControllerAds;
            public bool CheckWatchController;
            public bool IsCrouchingMode;
        }

        private readonly PlayerRoot _player;

        public InputControllerBase(PlayerRoot player) => _player = player;

        public readonly ControllerValues ControllerValue = new();

        /// <summary>
        /// Starts enabled, unlike the other flags, which default to false.
        /// </summary>
        public bool IsEnableCancelButton { get; set; } = true;
        /// <summary>
        /// True only when the player has an arming component that currently offers an item to pick
        /// up.
        /// </summary>
        public bool CanPickUpWeapon => _player.Arming != null && _player.Arming.ItemForPickUp != null;
        public bool IsAdsActiveIndirectly { get; set; }
        public bool IsAdsActive { get; set; }
        public bool IsShooting { get; set; }
        public bool SniperControllerAdsActive { get; set; }
        public bool IsCancelButtonPressed { get; set; }
        public bool IsGrenade { get; set; }
        public bool IsPickingUpWeapon { get; set; }
        public bool IsArmoring { get; set; }
        public bool IsParachute { get; set; }
        public bool IsInspect { get; set; }
        public bool IsJumping { get; set; }
        public bool CrouchMode { get; set; }
        public bool IsSelfReviving { get; set; }
        public bool IsWeaponBash { get; set; }
        /// <summary>
        /// Treated as a one-shot press: the arming simulation clears it as soon as it reads it.
        /// </summary>
        public bool IsBattlePerkButtonPressed { get; set; }
        public bool IsAdrenalineShotActive { get; set; }
        public bool IsBombPlantOrDefuseActive { get; set; }
        public bool IsWeaponAnimationSelectionPressed { get; set; }
    }
}

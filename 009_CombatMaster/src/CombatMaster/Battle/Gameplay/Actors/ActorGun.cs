using CombatMaster.Battle.Gameplay.Player;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Actors
{
    /// <summary>
    /// A gun in a player's hands: whether it zooms (a sniper's scope) and whether its ammo controls are locked
    /// </summary>
    public class ActorGun : ActorPlayerWeapon
    {
        [SerializeField] private bool _enableZoom;

        public bool EnableZoom => _enableZoom;

        public bool IsLockedAmmoControls { get; set; }

        /// <summary>Reloads through the arming of the player holding the gun.</summary>
        public void TryReload() => GetComponentInParent<PlayerArming>()?.Reload().Forget();
    }
}

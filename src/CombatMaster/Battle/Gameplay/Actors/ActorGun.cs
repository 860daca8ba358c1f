/*
 * Player weapon component with an inspector-set zoom flag. Reload is started fire-and-forget on
 * the nearest parent arming component, and does nothing when there is none.
 */
using CombatMaster.Battle.Gameplay.Player;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Actors
{
    public class ActorGun : ActorPlayerWeapon
    {
        [SerializeField] private bool _enableZoom;

        public bool EnableZoom => _enableZoom;

        public bool IsLockedAmmoControls { get; set; }

        public void TryReload() => GetComponentInParent<PlayerArming>()?.Reload().Forget();
    }
}

/*
 * Weapon handling for one networked player. On attach it takes the loadout from the entity token.
 * Arm builds the primary and secondary weapons from game data and equips the primary. Each
 * controller tick turns input into firing, auto-reload on an empty magazine, perk use and watch
 * checks. Equipping, firing and reloading share the current weapon, the fire-rate timestamps and
 * two cancellation sources, so starting an equip cancels a pending reload, and a reload in
 * progress blocks firing.
 */
using System;
using System.Threading;
using CombatMaster.GDI;
using CombatMaster.View.Battle;
using Cysharp.Threading.Tasks;
using Photon.Bolt;
using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Player
{
    public partial class PlayerArming
    {
        public WeaponBase CurrentWeapon => _cachedCurrentWeapon;


        public override void Attached()
        {
            Root = Player;
            _isAlive = true;
            // Without a loadout token, the loadout field keeps whatever it held before.
            if (entity.AttachToken is WeaponLoadoutToken token)
                _weaponLoadout = token.Loadout;
        }

        public override void SimulateController()
        {
            var input = Root.GameSession.InputController;
            Root.PlayerInput.IsCrouch = input.CrouchMode;
            Root.PlayerInput.IsShooting = input.IsShooting;
            // UseWeapon runs first. If the shot is refused and the magazine is empty, a reload
            // starts; a refusal caused by cooldown while ammo remains does nothing.
            if (input.IsShooting && !Root.IsDead && !UseWeapon() && _cachedCurrentWeapon != null && _cachedCurrentWeapon.Ammo == 0)
                Reload().Forget();
            if (input.IsBattlePerkButtonPressed)
            {
                // Cleared before the check, so the press is consumed even when the kill streak is
                // too short.
                input.IsBattlePerkButtonPressed = false;
                var info = Root.Info;
                if (info?.Perk != null && info.KillStreak >= info.Perk.KillStreakForActivate)
                {
                    // The streak resets to 0 before the event is sent; with a threshold of 5, a
                    // streak of 6 passes the check and ends at 0.
                    info.KillStreak = 0;
                    new Photon.Bolt.UseBattlePerkGlobalEvent { Player = entity.NetworkId, Perk = info.Perk.Type }.Send();
                }
            }
            var watch = Root.Actors.SecondaryWeapons.CheckWatch;
            // Acts only when the watch input changes, so holding it does not re-enable the face
            // every tick.
            if (watch == null || input.ControllerValue.CheckWatchController == _isCheckingWatch)
                return;
            _isCheckingWatch = input.ControllerValue.CheckWatchController;
            if (!_isCheckingWatch)
            {
                watch.DisableWatchFace();
                return;
            }
            watch.EnableWatchFace(default, Root);
            OnCheckWatch.Raise();
        }

        public void Arm()
        {
            // Weapons are built only while none are held; later calls just equip the primary
            // again.
            if (_weapons.Count == 0)
                foreach (var slot in new[] { LoadoutSlot.Primary, LoadoutSlot.Secondary })
                {
                    var item = _weaponLoadout[slot];
                    var prefab = GDI.Managers.GameBins.Entities.Get<WeaponInfo>(item.Item)?.Prefab;
                    // Slots whose item has no weapon data or prefab are skipped.
                    if (prefab == null)
                        continue;
                    var weapon = Instantiate(prefab).GetComponent<WeaponBase>();
                    // Null attachments are replaced by a new empty instance.
                    weapon.Initialize(new WeaponInitializeParameter { Data = new WeaponData { Id = item.Item, Attachments = item.Attachments ?? new() }, Parent = Root.LockRoot });
                    PickUpWeapon(weapon);
                }
            if (_primaryWeapon != null)
                EquipWeapon(_primaryWeapon.Type).Forget();
        }

        public void PickUpWeapon(WeaponBase weapon)
        {
            // The map is keyed by type, so a second weapon of the same type replaces the first.
            _weapons[weapon.Type] = weapon;
            // Melee is checked first. Non-melee weapons with no info, or not in the secondary
            // slot, become the primary.
            if (weapon is MeleeWeapon)
                _meleeWeapon = weapon;
            else if (weapon.Info?.LoadoutSlotType == LoadoutSlot.Secondary)
                _secondaryWeapon = weapon;
            else
                _primaryWeapon = weapon;
            OnPickUpWeapon.Raise();
        }

        public async UniTask EquipWeapon(EntityType type)
        {
            // Unknown types and the weapon that is already current return at once, leaving pending
            // tasks untouched.
            if (!_weapons.TryGetValue(type, out var weapon) || weapon == _cachedCurrentWeapon)
                return;
            // Cancelling the old equip token stops an earlier equip that is still awaiting.
            // Cancelling the reload token stops a reload from finishing on the swapped weapon; its
            // finally block clears the reloading flag.
            _taskTokenSource?.Cancel();
            _taskTokenSource = new CancellationTokenSource();
            _reloadTokenSource?.Cancel();
            var previous = _cachedCurrentWeapon;
            _previousWeaponType = _currentWeaponType;
            _currentWeaponType = type;
            // The current weapon switches before the old one is unequipped, so UseWeapon sees the
            // new weapon at once but refuses to fire until it reports equipped.
            _cachedCurrentWeapon = weapon;
            // The damage curve is sampled at 0, giving 0 when there is no info or curve, and the
            // result is stored as a double attribute.
            Root.Turret.Attribute.Set("BulletPower", (double)(weapon.Info?.Damage?.Evaluate(0) ?? 0f));
            if (previous != null)
            {
                _isUnEquipping = true;
                OnUnEquip.Raise(false);
                await previous.Unequip();
                _isUnEquipping = false;
            }
            await weapon.Equip(_taskTokenSource.Token);
        }

        public bool UseWeapon()
        {
            var weapon = _cachedCurrentWeapon;
            // Refused when there is no weapon, it is not yet equipped, a reload is running, or the
            // fire-rate cooldown has not ended.
            if (weapon == null || !weapon.IsEquipped || _isReloading || BattleTime.Now.CompareTo(_nextFireTime) < 0)
                return false;
            if (weapon.Ammo == 0)
            {
                OnDryFire.Raise();
                return false;
            }
            weapon.Ammo--;
            _lastFireTime = BattleTime.Now;
            // The interval comes from rounds per minute: 600 rpm gives 60/600 = 0.1 s. Max keeps
            // the divisor at least 1.
            _nextFireTime = _lastFireTime + 60f / Mathf.Max(1, weapon.Info.Rpm);
            // Gives each shot a rising index that is carried in its ShotInfo.
            ActionCounter++;
            OnUseWeapon.Raise();
            var aim = Root.LockRoot;
            var shot = new ShotInfo { Origin = aim.position, Direction = aim.forward, Index = ActionCounter };
            var hit = RaycastManager.Cast(entity, weapon.Data, shot, DamageType.Shoot, out var hitInfo, out var target);
            weapon.PlayShotEffects(shot, hit, hitInfo);
            if (target != null)
                OnHit.Raise(target.isDeath);
            return true;
        }

        public async UniTask Reload()
        {
            var weapon = _cachedCurrentWeapon;
            // Skipped while a reload is already running, or when the magazine is at or above
            // capacity.
            if (weapon == null || _isReloading || weapon.Ammo >= weapon.Info.DefaultMagCapacity)
                return;
            _isReloading = true;
            _reloadTokenSource = new CancellationTokenSource();
            OnStartReload.Raise();
            // Full-reload data picks the empty or the partial duration; any other reload type
            // takes 1 second.
            var duration = weapon.Info.ReloadTypeExtension is FullReloadInfoExt full ? (weapon.Ammo == 0 ? full.EmptyDuration : full.Duration) : 1f;
            try
            {
                await UniTask.Delay(TimeSpan.FromSeconds(duration), cancellationToken: _reloadTokenSource.Token);
                weapon.Ammo = weapon.Info.DefaultMagCapacity;
            }
            finally
            {
                // Reset in finally so that a cancelled delay, which throws, still clears the flag;
                // ammo is then left unchanged.
                _isReloading = false;
            }
        }
    }
}

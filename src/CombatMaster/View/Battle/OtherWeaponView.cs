/*
 * Weapon view that places itself under a parent and applies blueprints synchronously.
 * UpdateWeaponData records the weapon id and hands off to UpdateBlueprints. UpdateBlueprints
 * stores the data, applies the blueprints at once and returns an already completed task, so
 * awaiting callers continue without waiting.
 */
using CombatMaster.Battle;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace CombatMaster.View.Battle
{
    public class OtherWeaponView : WeaponView
    {
        public void Initialize(WeaponBase owner, Vector3 localPosition, Vector3 localRotation, Transform parent)
        {
            // The parent is set before the local pose so that the position and rotation apply
            // relative to the new parent.
            transform.SetParent(parent, false);
            transform.localPosition = localPosition;
            transform.localRotation = Quaternion.Euler(localRotation);
            Initialize();
        }

        public override UniTask UpdateWeaponData(WeaponData weaponData, WeaponUpdateFlags flags = WeaponUpdateFlags.None, bool force = false)
        {
            WeaponId = weaponData.Id;
            return UpdateBlueprints(weaponData, flags, force);
        }

        public override UniTask UpdateBlueprints(WeaponData weaponData, WeaponUpdateFlags flags = WeaponUpdateFlags.None, bool force = false)
        {
            _weaponData = weaponData;
            ApplyBlueprints();
            return UniTask.CompletedTask;
        }
    }
}

/*
 * Base weapon component. Initialize stores the data, fills the ammo to the default magazine
 * capacity, places the weapon under a parent and pushes the data to its view. Equip and Unequip
 * drive an Animator bool named Equipped and the object's active state. IsEquipped turns true only
 * after an equip finishes and turns false as soon as an unequip starts. PlayShotEffects launches a
 * tracer and plays a surface or bullet impact at the hit point.
 */
using System.Threading;
using CombatMaster.Battle;
using CombatMaster.Battle.Gameplay;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace CombatMaster.View.Battle
{
    public class WeaponBase : MonoBehaviour
    {
        [SerializeField] protected Animator _animator;
        [SerializeField] protected WeaponView _weaponView;
        [SerializeField] private Bullet _tracer;
        [SerializeField] private FXImpact _impact;

        public WeaponData Data { get; private set; }
        /// <summary>
        /// Until Initialize sets Data, Info is null and Type is the default value.
        /// </summary>
        public WeaponInfo Info => Data?.Info;
        public EntityType Type => Data?.Id ?? default;
        public uint Ammo;
        public bool IsEquipped { get; private set; }

        public virtual bool IsActive => IsEquipped;
        public virtual bool IsBlocked => false;
        /// <summary>
        /// Uses the serialized view if one is assigned, otherwise a WeaponView on this object,
        /// which may be null.
        /// </summary>
        public virtual WeaponView WeaponView => _weaponView != null ? _weaponView : GetComponent<WeaponView>();
        public Animator Animator => _animator;

        public virtual void Initialize(WeaponInitializeParameter parameter)
        {
            Data = parameter.Data;
            // Ammo starts at 0 when there is no weapon info.
            Ammo = Info?.DefaultMagCapacity ?? 0;
            transform.SetParent(parameter.Parent, false);
            transform.localPosition = parameter.LocalPosition;
            transform.localRotation = Quaternion.Euler(parameter.LocalRotation);
            var view = WeaponView;
            if (view == null)
                return;
            view.Initialize();
            // Forget starts the update without awaiting it, so Initialize returns before the view
            // has finished updating.
            view.UpdateWeaponData(Data).Forget();
        }

        /// <summary>
        /// Gives TracerColor.None when the runtime is null or the magazine attachment has no
        /// MagazineAttachmentInfo.
        /// </summary>
        public TracerColor Tracer => GameBins.Entities?.Get<MagazineAttachmentInfo>(Data.GetAttachment(AttachmentSlot.Magazine))?.TracerType ?? TracerColor.None;

        public void PlayShotEffects(ShotInfo shot, bool hasHit, RaycastHit hit)
        {
            if (_tracer != null)
                _tracer.Launch(shot.Origin, hasHit ? hit.point : shot.Origin + shot.Direction * RaycastManager.MaxDistance);
            if (!hasHit || _impact == null)
                return;
            _impact.transform.position = hit.point;
            // Searches the hit collider and its parents for a HittableSurface; without one, the
            // impact uses the tracer color instead.
            var surface = hit.collider.GetComponentInParent<HittableSurface>();
            if (surface != null)
                _impact.PlaySurfaceImpact(surface.Type, surface.IsSilence);
            else
                _impact.PlayBulletImpact(Tracer);
        }

        public UniTask Equip(CancellationToken ct, bool immediate = false) => OnEquip(ct, immediate);

        public UniTask Unequip(bool immediate = false) => OnUnequip(immediate);

        protected virtual async UniTask OnEquip(CancellationToken ct, bool immediate = false)
        {
            // The object is activated first, because an Animator on an inactive GameObject does
            // not run.
            gameObject.SetActive(true);
            if (_animator != null)
                _animator.SetBool("Equipped", true);
            // A non-immediate equip waits one frame; cancelling ct throws
            // OperationCanceledException before IsEquipped is set.
            if (!immediate)
                await UniTask.Yield(ct);
            IsEquipped = true;
        }

        protected virtual async UniTask OnUnequip(bool immediate = false)
        {
            // Cleared first so that IsActive is already false during the one-frame wait, which
            // takes no cancellation token.
            IsEquipped = false;
            if (_animator != null)
                _animator.SetBool("Equipped", false);
            if (!immediate)
                await UniTask.Yield();
            // Deactivated last, after the Animator has had a frame with Equipped set to false.
            gameObject.SetActive(false);
        }
    }
}

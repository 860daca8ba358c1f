/*
 * A Bolt-networked projectile base that stores which entity fired it, its weapon data and an
 * integer damage multiplier. It removes itself from the network two seconds after Bolt attaches
 * it. Every getter and setter, numbered ones included, reads or writes one of three private
 * fields. All setters are private, so outside code can only read these values, and the empty
 * virtual hooks are left for subclasses.
 */
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;
using Photon.Bolt;

using CombatMaster.GDI;

namespace CombatMaster.View.Battle.Projectiles
{
    public class ProjectileBase : EntityBehaviour<IEmptyState>
    {
        private NetworkId _sourceEntity;
        private WeaponInfo _weaponInfo;
        private int _damageMul;
        private ProjectileType _projectileType;

        public NetworkId SourceEntity
        {
            get => _sourceEntity;
            private set => _sourceEntity = value;
        }

        public WeaponInfo WeaponInfo
        {
            get => _weaponInfo;
            private set => _weaponInfo = value;
        }

        public int DamageMultiplier
        {
            get => _damageMul;
            private set => _damageMul = value;
        }

        /// <summary>
        /// Each numbered getter returns the same _damageMul value as DamageMultiplier.
        /// </summary>
        public int GetDamageMultiplier1() => _damageMul;
        public int GetDamageMultiplier2() => _damageMul;
        public int GetDamageMultiplier3() => _damageMul;
        public int GetDamageMultiplier4() => _damageMul;
        public int GetDamageMultiplier5() => _damageMul;
        public int GetDamageMultiplier6() => _damageMul;
        public int GetDamageMultiplier7() => _damageMul;

        /// <summary>
        /// Each numbered setter overwrites the same field and is private, so only this class can
        /// change the multiplier.
        /// </summary>
        private void SetDamageMultiplier1(int value) => _damageMul = value;
        private void SetDamageMultiplier2(int value) => _damageMul = value;
        private void SetDamageMultiplier3(int value) => _damageMul = value;
        private void SetDamageMultiplier4(int value) => _damageMul = value;

        private void SetSourceEntity1(NetworkId value) => _sourceEntity = value;
        private void SetSourceEntity2(NetworkId value) => _sourceEntity = value;
        private void SetSourceEntity3(NetworkId value) => _sourceEntity = value;
        private void SetSourceEntity4(NetworkId value) => _sourceEntity = value;
        private void SetSourceEntity5(NetworkId value) => _sourceEntity = value;
        private void SetSourceEntity6(NetworkId value) => _sourceEntity = value;
        private void SetSourceEntity7(NetworkId value) => _sourceEntity = value;

        public NetworkId GetSourceEntity1() => _sourceEntity;
        public NetworkId GetSourceEntity2() => _sourceEntity;
        public NetworkId GetSourceEntity3() => _sourceEntity;

        public WeaponInfo GetWeaponInfo1() => _weaponInfo;
        public WeaponInfo GetWeaponInfo2() => _weaponInfo;
        public WeaponInfo GetWeaponInfo3() => _weaponInfo;

        private void SetWeaponInfo1(WeaponInfo value) => _weaponInfo = value;

        /// <summary>
        /// The delay runs in FixedUpdate timing. Its token is tied to this component's destruction,
        /// so if the GameObject is destroyed first, the wait is cancelled and BoltNetwork.Destroy
        /// is never reached.
        /// </summary>
        private async UniTaskVoid SelfDestroy()
        {
            CancellationToken token = this.GetCancellationTokenOnDestroy();
            float seconds = 2f;

            await UniTask.Delay
                (
                    System.TimeSpan.FromSeconds(seconds),
                    cancellationToken: token,
                    delayTiming: PlayerLoopTiming.FixedUpdate
                );

            // BoltNetwork.Destroy removes the entity through Bolt rather than only deleting the
            // local GameObject.
            BoltNetwork.Destroy(gameObject);
        }

        /// <summary>
        /// Bolt calls Attached once the entity joins the network. Forget starts the timer without
        /// awaiting it, so Attached returns at once.
        /// </summary>
        public override void Attached()
        {
            SelfDestroy().Forget();
        }

        /// <summary>
        /// Unity calls FixedUpdate by name each physics step. The base body is empty, so an
        /// override needs no base call.
        /// </summary>
        protected virtual void FixedUpdate()
        {
        }

        protected virtual void Tick()
        {
        }

        protected virtual void OnSpawned()
        {
        }

        protected virtual void OnDespawned()
        {
        }

        protected virtual void HandlePosition(Vector3 point)
        {
        }

        protected virtual void HandlePositionOverride(Vector3 point)
        {
        }

        /// <summary>
        /// HandleImpact and HandleImpactOverride take the same point and both do nothing here, so
        /// any impact behaviour comes from subclass overrides.
        /// </summary>
        protected virtual void HandleImpact(Vector3 point)
        {
        }

        protected virtual void HandleImpactOverride(Vector3 point)
        {
        }
    }
}

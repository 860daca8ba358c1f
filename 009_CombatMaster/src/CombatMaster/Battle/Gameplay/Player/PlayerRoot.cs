using System;
using CombatMaster.Battle.GameSession;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Photon.Bolt;
using Photon.Bolt.LagCompensation;
using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Player
{
    /// <summary>
    /// The root of a networked player: its state, health, inventory and input, and the parts that act on them
    /// (arming, body view, ragdoll). Shots reach it as an <see cref="IRayDamage"/>.
    /// </summary>
    public class PlayerRoot : EntityBehaviour, IRayDamage
    {
        /// <summary>The player this peer controls has spawned.</summary>
        public static event Action<PlayerRoot> LocalPlayerSpawned;

        public class MovementState
        {
            public bool Freeze;
            public Vector3 RootMotionDirVel;
            public Quaternion? LockRotation;
        }

        public class HealthState
        {
            public int Current;
            public int Max = 100;

            public float GetHealthPercent() => Max > 0 ? (float)Current / Max : 0f;
        }

        public class InventoryState
        {
            public int GasMaskCount;
            public int SelfAdrenalineCount;
            public int SelfReviveKitCount;
        }

        public class InputState
        {
            public bool IsVirtualDisplayControls;
            public bool IsCrouch;
            public bool IsShooting;
        }

        [SerializeField] public Transform body;
        [SerializeField] private Transform _motor;
        [SerializeField] private Transform _lockRoot;
        public PlayerLockParams lockParams = new PlayerLockParams();

        public readonly MovementState Movement = new MovementState();
        public readonly HealthState Health = new HealthState();
        public readonly InventoryState Inventory = new InventoryState();
        public readonly InputState PlayerInput = new InputState();

        public event Action<PlayerRoot, BoltEntity> Died;

        public PlayerBaseInfo Info { get; private set; }
        public PlayerRuleSet RuleSet { get; private set; } = new PlayerRuleSet();
        public PlayerStateType PlayerState { get; private set; } = PlayerStateType.Invalid;
        public Transform Motor => _motor;
        public Transform LockRoot => _lockRoot;
        public bool IsGrappling => PlayerState is PlayerStateType.GrappleSliding or PlayerStateType.GrappleSwinging;
        public bool IsDead => PlayerState == PlayerStateType.Dead;
        public bool IsDowned => PlayerState == PlayerStateType.Downed;
        public bool IsTerrorist => Info != null && Info.TeamId == 2;
        public PlayerArming Arming => GetComponent<PlayerArming>();
        public PlayerMobView MobView => GetComponentInChildren<PlayerMobView>(true);

        public void Setup(PlayerBaseInfo info, PlayerRuleSet ruleSet)
        {
            Info = info;
            RuleSet = ruleSet;
            name = $"Player {info}";
        }

        /// <summary>Brings the body back at full health where the server placed it.</summary>
        public void Spawn(int health, bool freeze)
        {
            Health.Max = health;
            Health.Current = health;
            Movement.Freeze = freeze;
            PlayerState = PlayerStateType.Normal;
            if (MobView != null)
            {
                MobView.Initialize(entity.HasControl ? PlayerViewLayer.FirstPerson : PlayerViewLayer.ThirdPerson);
                MobView.PlayerRagdoll?.Deactivate();
            }
            if (entity.HasControl)
                LocalPlayerSpawned?.Invoke(this);
        }

        public bool IsRayHit(Ray ray) => Physics.Raycast(ray, out var hit) && hit.collider.GetComponentInParent<PlayerRoot>() == this;

        public bool isDeath => IsDead;

        int IRayDamage.Health => Health.Current;

        public bool isDamageable => PlayerState is PlayerStateType.Normal or PlayerStateType.Downed;

        public bool IsCritical => IsDowned;

        /// <summary>
        /// Takes a hit: at no health the player goes down when the rules allow and is not down already, else dies.
        /// </summary>
        public void TakeDamage(BoltEntity attacker, WeaponData weapon, BoltHitboxType hitType, HitInfo hitInfo, DamageType damageType, ShotInfo shot, int damage)
        {
            if (!isDamageable || damage <= 0)
                return;
            Health.Current = Mathf.Max(0, Health.Current - damage);
            var killed = Health.Current == 0 && (IsDowned || !RuleSet.CanBeDowned);
            new MakeDamageGlobalEvent { Attacker = attacker != null ? attacker.NetworkId : default, Target = entity.NetworkId, Damage = damage, IsKill = killed }.Send();
            if (Health.Current > 0)
                return;
            if (!killed)
            {
                PlayerState = PlayerStateType.Downed;
                Health.Current = RuleSet.DownedHealth;
                return;
            }
            PlayerState = PlayerStateType.Dead;
            var ragdoll = MobView != null ? MobView.PlayerRagdoll : null;
            if (ragdoll != null)
            {
                ragdoll.AddHit(weapon?.Id ?? default, hitType, hitInfo.Direction);
                ragdoll.Activate();
            }
            Died?.Invoke(this, attacker);
        }
    }
}

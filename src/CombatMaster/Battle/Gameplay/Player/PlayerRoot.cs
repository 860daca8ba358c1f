/*
 * Central component of a networked player. It groups per-player state objects, some created
 * eagerly and some on first access, and holds the player's info and rule set. Setup binds the info
 * and rules. Spawn refills health, sets the normal state and prepares the view. TakeDamage lowers
 * health, counts head and body shots for the shooter and broadcasts a damage event. It then either
 * downs the player or kills them, activating the ragdoll and raising Died. The static
 * LocalPlayerSpawned event reports spawns of the locally controlled player.
 */
using System;
using CombatMaster.Battle.GameSession;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Photon.Bolt;
using Photon.Bolt.LagCompensation;
using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Player
{
    public class PlayerRoot : EntityBehaviour, IRayDamage
    {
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

            /// <summary>
            /// Guarded against a zero or negative max; 25 of 100 gives 0.25.
            /// </summary>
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

        public class ArmorState
        {
            public int ArmorConfigGroupsCount;
            public int Current;
            public int Max = 150;

            /// <summary>
            /// Needs both armor groups and remaining armor; 0 of either means no armor.
            /// </summary>
            public bool HasArmor => ArmorConfigGroupsCount > 0 && Current > 0;
        }

        public class BombState
        {
            public bool CanPlantOrDefuse;
            public bool IsBombPlantingOrDefusing;
        }

        public class SpawnerState
        {
            public bool IsBotReady;
            public bool ReleaseFromBotRequested;

            public void SendPressFireToReleaseFromBot() => ReleaseFromBotRequested = true;
        }

        public class ShopState
        {
            private readonly PlayerRoot _player;

            internal ShopState(PlayerRoot player) => _player = player;

            /// <summary>
            /// Open only when the arming component exists and reports a nearby buy station.
            /// </summary>
            public bool CanOpenShop => _player.Arming != null && _player.Arming.NearbyBuyStation != null;
        }

        public class SessionState
        {
            internal SessionState(PlayerRoot player)
            {
                InputController = new InputControllerBase(player);
                OpenShop = new ShopState(player);
            }

            public InputControllerBase InputController { get; }
            public ShopState OpenShop { get; }
        }

        public class AttributeSet
        {
            private readonly System.Collections.Generic.Dictionary<string, object> _values = new();

            /// <summary>
            /// Returns false and a null value when the name was never set or has been removed.
            /// </summary>
            public bool TryGetModififedValue(string name, out object value) => _values.TryGetValue(name, out value);

            /// <summary>
            /// Overwrites any earlier value stored under the same name.
            /// </summary>
            public void Set(string name, object value) => _values[name] = value;

            public void Remove(string name) => _values.Remove(name);
        }

        public class CamState
        {
            private readonly PlayerRoot _player;

            internal CamState(PlayerRoot player) => _player = player;

            public readonly AttributeSet Attribute = new();

            /// <summary>
            /// Enabling stores or replaces the value; disabling removes the name and ignores the
            /// value.
            /// </summary>
            public void SetModifier(string name, object value, bool enable)
            {
                if (enable)
                    Attribute.Set(name, value);
                else
                    Attribute.Remove(name);
            }

            /// <summary>
            /// Casts from any origin along the lock root's forward axis, with no range limit or
            /// layer mask.
            /// </summary>
            public bool ShootFrom(Vector3 origin, out RaycastHit hit) => Physics.Raycast(new Ray(origin, _player.LockRoot.forward), out hit);
        }

        public class TurretState
        {
            private readonly PlayerRoot _player;

            internal TurretState(PlayerRoot player) => _player = player;

            public Transform GunTip;
            public readonly AttributeSet Attribute = new();

            /// <summary>
            /// Damage goes to the first IRayDamage on the hit collider or its parents. It is sent
            /// as a body shot from this player with no weapon data, and the damage is truncated to
            /// int, so 37.9 becomes 37.
            /// </summary>
            public void ApplyDamage(RaycastHit hit, double damage) =>
                hit.collider?.GetComponentInParent<IRayDamage>()?.TakeDamage(_player.entity, null, BoltHitboxType.Body, default, DamageType.Shoot, default, (int)damage);
        }

        public class HitState
        {
            public GameObject ImpactParticle;
        }

        [SerializeField] public Transform body;
        [SerializeField] private Transform _motor;
        [SerializeField] private Transform _lockRoot;
        [SerializeField] private GameObject _impactParticle;
        public PlayerLockParams lockParams = new PlayerLockParams();

        public readonly MovementState Movement = new MovementState();
        public readonly HealthState Health = new HealthState();
        public readonly InventoryState Inventory = new InventoryState();
        public readonly InputState PlayerInput = new InputState();
        public readonly ArmorState ArmorManager = new ArmorState();
        public readonly BombState CharacterBomb = new BombState();
        public readonly SpawnerState PlayerSpawner = new SpawnerState();
        /// <summary>
        /// These are created lazily by the properties below and then reused.
        /// </summary>
        private Actors.Actors _actors;
        private SessionState _gameSession;
        private CamState _cam;
        private TurretState _turret;
        private HitState _hit;

        public event Action<PlayerRoot, BoltEntity> Died;

        public PlayerBaseInfo Info { get; private set; }
        public PlayerRuleSet RuleSet { get; private set; } = new PlayerRuleSet();
        /// <summary>
        /// Starts as Invalid, which isDamageable rejects, until Spawn sets Normal.
        /// </summary>
        public PlayerStateType PlayerState { get; private set; } = PlayerStateType.Invalid;
        public Transform Motor => _motor;
        public Transform LockRoot => _lockRoot;
        public bool IsGrappling => PlayerState is PlayerStateType.GrappleSliding or PlayerStateType.GrappleSwinging;
        public bool IsDead => PlayerState == PlayerStateType.Dead;
        public bool IsDowned => PlayerState == PlayerStateType.Downed;
        /// <summary>
        /// True only for team id 2; it is false before Setup, while Info is null.
        /// </summary>
        public bool IsTerrorist => Info != null && Info.TeamId == 2;
        /// <summary>
        /// Arming and MobView are looked up on every access, not cached.
        /// </summary>
        public PlayerArming Arming => GetComponent<PlayerArming>();
        public PlayerMobView MobView => GetComponentInChildren<PlayerMobView>(true);
        public Actors.Actors Actors => _actors ??= new Actors.Actors(this);
        public SessionState GameSession => _gameSession ??= new SessionState(this);
        public CamState Cam => _cam ??= new CamState(this);
        /// <summary>
        /// The gun tip defaults to the lock root when the turret state is first created.
        /// </summary>
        public TurretState Turret => _turret ??= new TurretState(this) { GunTip = _lockRoot };
        public HitState Hit => _hit ??= new HitState { ImpactParticle = _impactParticle };
        public Rigidbody MotorRigidbody => _motor != null ? _motor.GetComponent<Rigidbody>() : null;
        /// <summary>
        /// Moving backward means the velocity points against this transform's forward, giving a
        /// negative dot product.
        /// </summary>
        public bool IsMovingBackward => MotorRigidbody != null && Vector3.Dot(MotorRigidbody.velocity, transform.forward) < 0f;
        public bool IsHolder { get; set; }
        public bool IsMounted { get; set; }
        public bool Enabled { get => enabled; set => enabled = value; }

        public PlayerMobView GetView() => MobView;

        public void Setup(PlayerBaseInfo info, PlayerRuleSet ruleSet)
        {
            Info = info;
            RuleSet = ruleSet;
            name = $"Player {info}";
        }

        public void Spawn(int health, bool freeze)
        {
            // Max and current health are set to the same value, discarding any damage or downed
            // health from an earlier life.
            Health.Max = health;
            Health.Current = health;
            Movement.Freeze = freeze;
            PlayerState = PlayerStateType.Normal;
            if (MobView != null)
            {
                // The controlled entity gets the first-person layer and other entities the
                // third-person layer; the ragdoll is turned off in case it was active from a
                // previous death.
                MobView.Initialize(entity.HasControl ? PlayerViewLayer.FirstPerson : PlayerViewLayer.ThirdPerson);
                MobView.PlayerRagdoll?.Deactivate();
            }
            if (entity.HasControl)
                LocalPlayerSpawned?.Invoke(this);
        }

        /// <summary>
        /// True only when the first collider the ray hits belongs to this player; anything in front
        /// blocks it.
        /// </summary>
        public bool IsRayHit(Ray ray) => Physics.Raycast(ray, out var hit) && hit.collider.GetComponentInParent<PlayerRoot>() == this;

        public bool isDeath => IsDead;

        int IRayDamage.Health => Health.Current;

        /// <summary>
        /// Downed players still take damage; dashing, grappling, invalid and dead ones do not.
        /// </summary>
        public bool isDamageable => PlayerState is PlayerStateType.Normal or PlayerStateType.Downed;

        public bool IsCritical => IsDowned;

        public void TakeDamage(BoltEntity attacker, WeaponData weapon, BoltHitboxType hitType, HitInfo hitInfo, DamageType damageType, ShotInfo shot, int damage)
        {
            // Non-positive damage and non-damageable states are ignored before anything changes.
            if (!isDamageable || damage <= 0)
                return;
            // Clamped at 0: 30 health taking 45 damage leaves 0.
            Health.Current = Mathf.Max(0, Health.Current - damage);
            var shooter = attacker != null ? attacker.GetComponent<PlayerRoot>()?.Info : null;
            // Shot counts go to the attacker's info only when the attacker has a PlayerRoot with
            // info.
            if (shooter != null && hitType == BoltHitboxType.Head)
                shooter.Headshots++;
            else if (shooter != null)
                shooter.Bodyshots++;
            // Reaching 0 kills the player when they are already downed or when downing is not
            // allowed; otherwise it downs them. For example, reaching 0 while Normal with
            // CanBeDowned set downs the player rather than killing them.
            var killed = Health.Current == 0 && (IsDowned || !RuleSet.CanBeDowned);
            // The event is sent for every accepted hit, with a default attacker id when there is
            // none, before any state change below.
            new MakeDamageGlobalEvent { Attacker = attacker != null ? attacker.NetworkId : default, Target = entity.NetworkId, Damage = damage, IsKill = killed }.Send();
            if (Health.Current > 0)
                return;
            if (!killed)
            {
                PlayerState = PlayerStateType.Downed;
                // Downing refills health to the rule set's downed amount, so later hits drain that
                // pool before the kill.
                Health.Current = RuleSet.DownedHealth;
                return;
            }
            PlayerState = PlayerStateType.Dead;
            var ragdoll = MobView != null ? MobView.PlayerRagdoll : null;
            if (ragdoll != null)
            {
                // The ragdoll receives the weapon id, or a default when there is no weapon data,
                // and the hit direction before it is activated.
                ragdoll.AddHit(weapon?.Id ?? default, hitType, hitInfo.Direction);
                ragdoll.Activate();
            }
            // Died fires last, after the state and ragdoll are set, so listeners see the player as
            // dead.
            Died?.Invoke(this, attacker);
        }
    }
}

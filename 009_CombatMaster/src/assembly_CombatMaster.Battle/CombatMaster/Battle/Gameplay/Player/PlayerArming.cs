using CombatMaster.Battle.Gameplay.Actors;
using CombatMaster.GDI;
using CombatMaster.Utils;
using CombatMaster.View.Battle;
using Cysharp.Threading.Tasks;
using Dest.Math;
using Telnovik.Audio;
using Telnovik.Utils.StructBuffer;
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Debug = System.Diagnostics.Debug;
using Object = UnityEngine.Object;

namespace CombatMaster.Battle.Gameplay.Player
{
  public partial class PlayerArming : PlayerEntityEventListener
  {
    public readonly BattleEvent<bool> OnHit = new BattleEvent<bool>();
    public readonly BattleEvent OnUseWeapon = new BattleEvent();
    public readonly BattleEvent OnBashWeapon = new BattleEvent();
    public readonly BattleEvent OnPickUpWeapon = new BattleEvent();
    public readonly BattleEvent<PickedLethalWeapon> OnPickOwnLethalWeapon = new BattleEvent<PickedLethalWeapon>();
    public readonly BattleEvent OnStartDefuseBomb = new BattleEvent();
    public readonly BattleEvent<ValueTuple<Enum, int>> OnInventoryAmmoWillChange = new BattleEvent<ValueTuple<Enum, int>>();
    public readonly BattleEvent<LootItemPickup> OnPickUpLootItem = new BattleEvent<LootItemPickup>();
    public readonly BattleEvent<BuyStationPurchase> OnBuyStationItemAcquired = new BattleEvent<BuyStationPurchase>();
    public readonly BattleEvent OnDryFire = new BattleEvent();
    public readonly BattleEvent OnStartReload = new BattleEvent();
    public readonly BattleEvent<bool> OnUnEquip = new BattleEvent<bool>();
    public readonly BattleEvent<bool> OnInspect = new BattleEvent<bool>();
    public readonly BattleEvent OnCheckWatch = new BattleEvent();
    private StructArray3<EntityType> _equipSequence;
    private int _weaponLayer;
    private int _weaponLayerMask;
    private WeaponBase _primaryWeapon;
    private WeaponBase _secondaryWeapon;
    private WeaponBase _meleeWeapon;
    private WeaponBase _revolver;
    private CancellationTokenSource _reloadTokenSource;
    private readonly Dictionary<EntityType, WeaponBase> _weapons = new Dictionary<EntityType, WeaponBase>();
    private GameObject _weaponRoot;
    private EntityType _currentWeaponType;
    private readonly WeaponBase[] _weaponSlots;
    private readonly Collider[] _overlapColliders;
    private readonly List<Vector3> _pooledHitPoints = new List<Vector3>();
    private PlayerRoot Root;
    private CancellationTokenSource _taskTokenSource;
    private WeaponBase _craftingWeapon;
    private byte ActionCounter;
    private BattleTime _lastFireTime;
    private BattleTime _nextFireTime;
    private Func<UniTask> _doDefuseBombTask;
    private WeaponLoadout _weaponLoadout;
    private EntityType _previousWeaponType;
    private WeaponBase _cachedCurrentWeapon;
    private float _reloadDelay;
    private float _firing01;
    public int AutoLootItemsCount;
    public BattlePickUpLootItem ItemForPickUp;
    public ActorBuyStation NearbyBuyStation;
    public ComingSoonSpawnPoint NearbyComingSoonObject;
    private bool _isHolsteringWeapon;
    private bool _isBordersScanned;
    private bool _isBordersDetected;
    private bool _isAimingDownSight;
    private bool _isBashing;
    private int _regenCooldown;
    private int _nextHealHeartbeatTime;
    private bool _canHeal;
    private float _healFactor;
    private bool _healFactorHasChanged;
    private int _lastDamageTime;
    private int _healedAmount;
    private bool _isAlive;
    private bool _lostAttachedHealth;
    private bool _isInspecting;
    private bool _isCheckingWatch;
    private bool _isReloading;
    private bool _isUnEquipping;

    private void Update()
    {
      if (Root == null)
        return;
      var input = Root.GameSession.InputController;
      if (input.IsBattlePerkButtonPressed)
      {
        input.IsBattlePerkButtonPressed = false;
        var info = Root.Info;
        if (info?.Perk != null && info.KillStreak >= info.Perk.KillStreakForActivate)
        {
          info.KillStreak = 0;
          new Photon.Bolt.UseBattlePerkGlobalEvent { Perk = info.Perk.Type }.Send();
        }
      }
      var watch = Root.Actors.SecondaryWeapons.CheckWatch;
      if (watch == null || input.ControelectValue.CheckWatchController == _isCheckingWatch)
        return;
      _isCheckingWatch = input.ControelectValue.CheckWatchController;
      if (!_isCheckingWatch)
      {
        watch.DisableWatchFace();
        return;
      }
      watch.EnableWatchFace(default, Root);
      OnCheckWatch.Raise();
    }
  }
}

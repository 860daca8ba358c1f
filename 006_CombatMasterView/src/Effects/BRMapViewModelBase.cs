using System;
using System.Collections.Generic;
using Telnovik.Binding;
using UnityEngine;
using CombatMaster.Battle.Gameplay.Actors;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using Photon.Bolt;
using CombatMaster.Battle;
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay;
using Debug = System.Diagnostics.Debug;

public abstract class  BRMapViewModelBase  : APropertyBindableBehaviour 
{
   [SerializeField] protected MapGrid Grid;
   [SerializeField] protected RectTransform MapMask;
   [SerializeField] protected RectTransform MapHolder;
   [SerializeField] protected RectTransform OtherPlayersParent;
   [SerializeField] protected RectTransform LoadoutDropsParent;
   [SerializeField] protected RectTransform BuyStationsParent;
   [SerializeField] protected RectTransform InnerZone;
   [SerializeField] protected RectTransform OuterZone;
   [SerializeField] protected RectTransform ZoneLine;
   [SerializeField] protected RectTransform HelicopterLine;
   [SerializeField] protected RectTransform Helicopter;
   [SerializeField] protected RectTransform Player;
   [Range(1,40)] [SerializeField] protected float Scale;
   [SerializeField] protected GameObject OtherPlayerPrefab;
   [SerializeField] protected GameObject LoadoutDropPrefab;
   [SerializeField] protected GameObject BuyStationPrefab;
   [SerializeField] protected float MaxDistanceToShowBuyStation;
   
   protected BRMatchInfoExt _matchInfo;
   protected BRGameModeSystem _brGameModeSystem;
   protected IBRGameModeDataState _brGameModeDataState;
   protected Rect _holderRect;
   protected List<OtherPlayerData> _playerTd = new List<OtherPlayerData>();
   protected ObjectPool<RectTransform> _otherPlayerIcons;
   protected LoadoutDropData _loadoutDropData;
   protected List<RectTransform> _loadoutDropsIcons = new List<RectTransform>();
   
   [Bindable] private int Teams { get; }
   [Bindable] private int Survivors { get; }
   [Bindable] private int  Kills { get; }
   
   protected virtual int Ranking { get; }

   public virtual void Setup(BRMatchInfoExt matchInfo, BRGameModeSystem brGameMode)
   { 
   }
   protected virtual void Update()
   {
   }

   protected virtual void OnDestroy()
   {
   }

   private void OnValidate()
   {
   }

   private void HandleLoadoutDropDestroyed(ActorLoadoutDrop ld)
   {
   }

   private void HandleLoadoutDropJustSpawned(ActorLoadoutDrop ld)
   {
   }

   private void HandlePlayersChanged()
   {
   }

   protected void _OnMatchStateChanged()
   {
   }

   private void HandleTeamsChanged()
   {
   }

   private void HandleSurvivorsChanged()
   {
   }

   private void HandleKillsChanged()
   {
   }

   private void HandleBuyStationsChanged()
   {
   }

   private void HandleRankingChanged()
   {
   }

   private void HandlePostEnum(BRZoneData data, RectTransform parent)
   {
   }

   protected virtual void HandleZoneStateNameChanged()
   {
   }

   protected virtual void HandleZoneDataChanged()
   {
   }

   protected virtual void HandleHelicopterPathDataChanged()
   {
   }

   protected void _TrackPlayer()
   {
   }

   protected float _GetRotation(float rotation)
   {
      return default;
   }

   protected Vector2 ConvertMapPosToAnchoredUIPosition(Vector3 mapPos)
   {
      return default;
   }

   private RectTransform _SpawnObject()
   {
      return null;
   }

   protected struct OtherPlayerData
   {
      public PlayerRoot Root;
      public RectTransform UI;
      public bool IsDead
      {
         get { return Root.IsDead; }
      }
      public bool IsValid
      {
         get { return Root != null && UI != null; }
      }
   }
   protected struct LoadoutDropData
   {
      public ActorLoadoutDrop Root;
      public RectTransform UI;
   }
}

/*
 * Draws a battle royale minimap on a UI hierarchy, mapping world X/Z positions to anchored UI
 * positions scaled by the holder width over the match map size. Setup must run first, because
 * Update does nothing until the game mode system is stored. Each frame Update resyncs loadout drop
 * icons with the drops in the scene, moves the local player marker, pools icons for living network
 * players, shows nearby buy stations, places the zone circles and draws the helicopter path.
 * Teams, Survivors and Kills are bindable values read from the game mode and the local player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telnovik.Binding;
using UnityEngine;
using UnityEngine.Pool;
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
   /// <summary>
   /// World distance from the local player within which a buy station icon stays visible, compared
   /// with Vector3.Distance.
   /// </summary>
   [SerializeField] protected float MaxDistanceToShowBuyStation;
   
   protected BRMatchInfoExt _matchInfo;
   protected BRGameModeSystem _brGameModeSystem;
   protected IBRGameModeDataState _brGameModeDataState;
   /// <summary>
   /// Captured once in Setup, so every position conversion uses this snapshot of the holder size.
   /// </summary>
   protected Rect _holderRect;
   protected List<OtherPlayerData> _otherPlayers = new List<OtherPlayerData>();
   /// <summary>
   /// The pool activates icons on Get and deactivates them on Release, so icons of removed players
   /// are hidden and reused rather than destroyed.
   /// </summary>
   protected ObjectPool<RectTransform> _otherPlayerIcons;
   protected LoadoutDropData _loadoutDropData;
   /// <summary>
   /// Icons are matched to drops by array index, not by drop identity.
   /// </summary>
   protected List<RectTransform> _loadoutDropsIcons = new List<RectTransform>();
   
   /// <summary>
   /// Counts distinct team ids among players whose root exists and is alive; players on teams 1, 1
   /// and 2 give 2. Returns 0 before Setup.
   /// </summary>
   [Bindable] private int Teams => _brGameModeSystem != null ? _brGameModeSystem.Players.Where(p => p.Root != null && !p.Root.IsDead).Select(p => p.TeamId).Distinct().Count() : 0;
   [Bindable] private int Survivors => _brGameModeDataState?.Survivors ?? 0;
   [Bindable] private int  Kills => PlayerServer.GetMyPlayerInstance()?.Info?.Kills ?? 0;
   
   protected virtual int Ranking { get; }

   public virtual void Setup(BRMatchInfoExt matchInfo, BRGameModeSystem brGameMode)
   { 
      _matchInfo = matchInfo;
      _brGameModeSystem = brGameMode;
      _brGameModeDataState = brGameMode.State;
      _holderRect = MapHolder.rect;
      _otherPlayerIcons = new ObjectPool<RectTransform>(CreateOtherPlayerIcon, icon => icon.gameObject.SetActive(true), icon => icon.gameObject.SetActive(false));
   }

   protected virtual void Update()
   {
      if (_brGameModeSystem == null)
         return;
      // The scene is searched every frame; icons are added or removed at the end of the list until
      // its count equals the drop count, e.g. 3 icons and 2 drops remove one.
      var drops = FindObjectsOfType<ActorLoadoutDrop>();
      while (_loadoutDropsIcons.Count < drops.Length)
         HandleLoadoutDropJustSpawned(drops[_loadoutDropsIcons.Count]);
      while (_loadoutDropsIcons.Count > drops.Length)
         HandleLoadoutDropDestroyed(null);
      // Icon i follows whichever drop is at index i in this frame's array.
      for (var i = 0; i < drops.Length; i++)
         _loadoutDropsIcons[i].anchoredPosition = ConvertMapPosToAnchoredUIPosition(drops[i].transform.position);
      _TrackPlayer();
      HandlePlayersChanged();
      HandleBuyStationsChanged();
      HandleZoneDataChanged();
      HandleHelicopterPathDataChanged();
      RefreshAll();
   }

   protected virtual void OnDestroy()
   {
   }

   private void OnValidate()
   {
   }

   private void HandleLoadoutDropDestroyed(ActorLoadoutDrop drop)
   {
      // Always removes the last icon; the drop argument is not read.
      Destroy(_loadoutDropsIcons[^1].gameObject);
      _loadoutDropsIcons.RemoveAt(_loadoutDropsIcons.Count - 1);
   }

   private void HandleLoadoutDropJustSpawned(ActorLoadoutDrop drop)
   {
      var icon = (RectTransform)Instantiate(LoadoutDropPrefab, LoadoutDropsParent).transform;
      icon.gameObject.SetActive(true);
      _loadoutDropsIcons.Add(icon);
      // Overwritten on each spawn, so it holds only the most recent drop.
      _loadoutDropData = new LoadoutDropData { Root = drop, UI = icon };
   }

   private void HandlePlayersChanged()
   {
      // Drops entries whose root or icon is gone or whose player died, returning their icons to
      // the pool before new players are added.
      _otherPlayers.RemoveAll(data =>
      {
         if (data.IsValid && !data.IsDead)
            return false;
         if (data.UI != null)
            _otherPlayerIcons.Release(data.UI);
         return true;
      });
      // Adds each living network player not yet tracked, found by comparing Root references.
      foreach (var player in NetworkPlayerManager.Singleton.NetworkPlayers)
         if (!player.IsDead && !_otherPlayers.Exists(data => data.Root == player))
            _otherPlayers.Add(new OtherPlayerData { Root = player, UI = _otherPlayerIcons.Get() });
      foreach (var data in _otherPlayers)
         data.UI.anchoredPosition = ConvertMapPosToAnchoredUIPosition(data.Root.transform.position);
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
      var player = PlayerServer.GetMyPlayerInstance();
      var stations = FindObjectsOfType<ActorBuyStation>();
      for (var i = 0; i < stations.Length; i++)
      {
         // Reuses the child at the same index or instantiates one; extra children are only
         // deactivated below, never destroyed.
         var icon = i < BuyStationsParent.childCount ? (RectTransform)BuyStationsParent.GetChild(i) : (RectTransform)Instantiate(BuyStationPrefab, BuyStationsParent).transform;
         icon.anchoredPosition = ConvertMapPosToAnchoredUIPosition(stations[i].transform.position);
         // Hidden whenever there is no local player instance.
         icon.gameObject.SetActive(player != null && Vector3.Distance(player.transform.position, stations[i].transform.position) <= MaxDistanceToShowBuyStation);
      }
      for (var i = stations.Length; i < BuyStationsParent.childCount; i++)
         BuyStationsParent.GetChild(i).gameObject.SetActive(false);
   }

   private void HandleRankingChanged()
   {
   }

   private void PlaceZone(BRZoneData zone, RectTransform zoneRect)
   {
      // The zone center is 2D, and its y becomes world z.
      zoneRect.anchoredPosition = ConvertMapPosToAnchoredUIPosition(new Vector3(zone.Center.x, 0f, zone.Center.y));
      // Diameter in UI units: radius 100, holder width 500 and MapSize 1000 give 2 × 100 × 0.5 =
      // 100.
      zoneRect.sizeDelta = Vector2.one * (2f * zone.Radius * _holderRect.width / _matchInfo.MapSize);
   }

   protected virtual void HandleZoneStateNameChanged()
   {
   }

   protected virtual void HandleZoneDataChanged()
   {
      // The current zone fills the outer ring and the next zone the inner one.
      PlaceZone(_brGameModeSystem.CurrentZone, OuterZone);
      PlaceZone(_brGameModeSystem.NextZone, InnerZone);
   }

   protected virtual void HandleHelicopterPathDataChanged()
   {
      // Line and icon show only while at least one player is in the helicopter.
      var flying = _brGameModeDataState.PlayersInHelicopter > 0;
      HelicopterLine.gameObject.SetActive(flying);
      Helicopter.gameObject.SetActive(flying);
      var start = ConvertMapPosToAnchoredUIPosition(new Vector3(_matchInfo.HelicopterStart.x, 0f, _matchInfo.HelicopterStart.y));
      var end = ConvertMapPosToAnchoredUIPosition(new Vector3(_matchInfo.HelicopterEnd.x, 0f, _matchInfo.HelicopterEnd.y));
      // The line is centered between endpoints, stretched to their distance and turned by atan2;
      // start (0,0) and end (100,100) give center (50,50), width about 141.4 and 45 degrees.
      HelicopterLine.anchoredPosition = (start + end) * 0.5f;
      HelicopterLine.sizeDelta = new Vector2((end - start).magnitude, HelicopterLine.sizeDelta.y);
      HelicopterLine.localRotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(end.y - start.y, end.x - start.x) * Mathf.Rad2Deg);
      Helicopter.anchoredPosition = ConvertMapPosToAnchoredUIPosition(MapLevelDesign.Instance.BRMapLevelDesign.GetSkySpawnPosition().position);
   }

   protected void _TrackPlayer()
   {
      var player = PlayerServer.GetMyPlayerInstance();
      if (player == null)
         return;
      Player.anchoredPosition = ConvertMapPosToAnchoredUIPosition(player.transform.position);
      // World yaw turns clockwise seen from above while UI Z rotation turns counterclockwise, so
      // yaw 90 becomes -90.
      Player.localRotation = Quaternion.Euler(0f, 0f, _GetRotation(player.transform.eulerAngles.y));
   }

   protected float _GetRotation(float rotation)
   {
      return -rotation;
   }

   protected Vector2 ConvertMapPosToAnchoredUIPosition(Vector3 mapPos)
   {
      // World Y is dropped and no offset is added, so the world origin lands on the holder's
      // anchor; world (250, 10, 400) with width 500 and MapSize 1000 gives (125, 200).
      return new Vector2(mapPos.x, mapPos.z) * (_holderRect.width / _matchInfo.MapSize);
   }

   private RectTransform CreateOtherPlayerIcon()
   {
      return (RectTransform)Instantiate(OtherPlayerPrefab, OtherPlayersParent).transform;
   }

   protected struct OtherPlayerData
   {
      public PlayerRoot Root;
      public RectTransform UI;
      public bool IsDead
      {
         // Dereferences Root, so the removal check above tests IsValid first and short-circuits on
         // a missing root.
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

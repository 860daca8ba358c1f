/*
 * Serializable value types that hold settings for streak rewards, device vibration, loot spawning,
 * movement, attachment unlocks, weapon sway and recoil, weapon weights and zone closing. They
 * carry no behaviour of their own. Unity serializes their public fields, so they can be edited in
 * the inspector and embedded in other serialized objects. The Range, Min and Header attributes
 * only shape how values are entered and labelled in the inspector. Values assigned from code are
 * not clamped by them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using CombatMaster.GDI.Actors;
using CombatMaster.GDI.Loot;
using Telnovik.AssetBundles;
namespace CombatMaster.GDI
{
    [Serializable]
    public struct DailyStreakReward
    {
        public int Streak;
        public LootItem Reward;
        public int TotalStreak;
    }
    [Serializable]
    public struct DeviceVibrationData
    {
        public VibrateType Type;
        public int TimeMsec;
    }
    [Serializable]
    public struct LootSettingsPerDemon
    {
        public int CountLootOnStart;
        public float PeriodLootSpawnDelay;
        public int PeriodLootSpawnCount;
        public List<OnGroundLoot> OnGroundLoots;
    }
    [Serializable]
    public struct MovingSettings
    {
        public float JoystickViewRadius;
        public List<MovingSegmentSettings> SegmentSettings;
    }
    [Serializable]
    public struct ReceiverAttachmentWithLevel
    {
        /// <summary>
        /// The slider limits inspector entry to 1 through 99, although the ushort field itself can
        /// hold up to 65535.
        /// </summary>
        [Range(1, 99)]
        public ushort RequiredLevel;
        [EntityType(EntityType.Category.Attachment, (byte)AttachmentSlot.Receiver)]
        public EntityType ReceiverId;
        /// <summary>
        /// AllowNone is set on the rail attribute but not on ReceiverId.
        /// </summary>
        [EntityType(EntityType.Category.Attachment, (byte)AttachmentSlot.ScopeRail, AllowNone = true)]
        public EntityType ScopeRailId;
    }
    [Serializable]
    public struct RotationSmoothInfo
    {
        public float Min;
        public float Max;
        public float Multiplier;
    }
    [Serializable]
    public struct SeparateReloadPair
    {
        public uint Amount;
        public float Duration;
    }
    [Serializable]
    public struct StockAttachmentWithLevel
    {
        [Range(1, 99)]
        public ushort RequiredLevel;
        [EntityType(EntityType.Category.Attachment, (byte)AttachmentSlot.Stock)]
        public EntityType StockId;
        [EntityType(EntityType.Category.Attachment, (byte)AttachmentSlot.StockConnector, AllowNone = true)]
        public EntityType ConnectorStockId;
        [EntityType(EntityType.Category.Attachment, (byte)AttachmentSlot.ScopeRail, AllowNone = true)]
        public EntityType ScopeRailId;
    }
    [Serializable]
    public struct WeaponSwaySettings
    {
        [Header("Rotation")]
        public float AngleRotation;
        public float AngleRotationAds;
        public float MaxAngleRotation;
        public float MaxAngleRotationAds;
        [Header("MoveOffset")]
        public float HorMoveRotation;
        public float HorMovePosOffset;
        public float ForwardMoveOffset;
        public float HorMoveRotationAds;
        public float HorMovePosOffsetAds;
        public float ForwardMoveOffsetAds;
        /// <summary>
        /// The Header attributes here and above only group the following fields under labels in the
        /// inspector; they do not change serialization.
        /// </summary>
        [Header("Recoil")] public AnimationCurve VerticalLiftCurve;
        public Vector3 RecoilKick, RecoilKickAds;
        /// <summary>
        /// Min(1f) keeps these lerp speeds at 1 or above when they are edited in the inspector.
        /// </summary>
        [Min(1f)] public float RecoilKickBackLerpSpeed;
        [Min(1f)] public float RecoilKickHorLerpSpeed;
        public Vector3 RecoilRotationAds;
        [Min(1f)] public float RecoilRotationLerpSpeed;
    }
    [Serializable]
    public struct WeaponWeight
    {
        [EntityType(EntityType.Category.Weapon)]
        public EntityType WeaponId;
        /// <summary>
        /// Each entry pairs one weapon with an integer weight, which the inspector keeps within 0
        /// to 100.
        /// </summary>
        [Range(0, 100)]
        public int Weight;
    }
    [Serializable]
    public struct ZoneCloseData
    {
        public int TimeToStartClose;
        /// <summary>
        /// The inspector restricts SizePercent to the range 0 through 4.
        /// </summary>
        [Range(0f, 4f)]
        public float SizePercent;
        public float ZoneCloseSpeed;
    }
}

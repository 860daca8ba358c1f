/*
 * Describes one weapon as an editor-created asset: rarity and lock flags, battle and damage
 * numbers, references to view assets, the attachments each slot allows, camo and detail-color
 * unlock challenges, and aim and movement tuning. InitWithGDInfo looks up this weapon's entry by
 * ID and overwrites most serialized fields with it, then builds the Attachments map from the slot
 * lists it just set. View assets are loaded from AssetRef fields only when a property is read. The
 * UI prefab and the arms and third-person animator controllers are stored after their first load.
 * Derived properties sort the weapon by the subcategory held in Type and take RPM and magazine
 * size from UseTypeExtension.
 */
using Cysharp.Threading.Tasks;
using Telnovik.AssetBundles;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace CombatMaster.GDI
{
    [Serializable]
    [CreateAssetMenu(fileName = "WeaponInfo", menuName = "CombatMaster/GDI/WeaponInfo")]
    [EntityType(EntityType.Weapon)]
    public class WeaponInfo : TypeInfo
    {
        /// <summary>
        /// Joint and point names kept as shared constants so callers use one spelling; nothing in
        /// this class reads them.
        /// </summary>
        public const string TriggerJointName = "joint_trigger";
        public const string BarrelJointName = "joint_barrel";
        public const string ScopeJointName = "joint_scope";
        public const string StockJointName = "joint_stock";
        public const string GripJointName = "joint_grip";
        public const string LaserJointName = "joint_laser";
        public const string MuzzleJointName = "joint_muzzle";
        public const string HandguardMuzzleJointName = "joint_handguard_muzzle";
        public const string UnderbarrelJointName = "joint_underbarrel";
        public const string MagazineJointName = "joint_magazine";
        public const string FirePoint = "fire_point";
        public const string IronsightJointFront = "joint_ironsight_front";
        public const string IronsightTriangleJointFront = "joint_ironsight_triangle_front";
        public const string IronsightJointBack = "joint_ironsight_back";
        public const string ReceiverJointName = "joint_receiver";
        public const string ScopeRailJointName = "joint_rail_scope";

        [Header("Meta")]
        public ItemRarity Rarity;
        public bool IsSecret;
        public bool IsComingSoon;
        public bool IsLockEquip;
        /// <summary>
        /// A byte, so the level lock can only be 0 to 255.
        /// </summary>
        public byte LevelLock;

        [Header("Battle")]
        [SerializeReference]
        public SubCategoryInfoExt SubCategoryExtension;
        public WeaponCategory ArsenalCategory;
        public LoadoutSlot LoadoutSlotType;
        public WeaponPivot WeaponPivot;

        [Header("Damage Settings")]
        public AnimationCurve Damage;
        public float DamageHeadMultiplier;
        public float RigidbodyPower;
        public float AutoFireChargeTime;

        [Header("Bash Damage Settings")]
        public int BashDamage;
        public int BashRange;
        public int BashRPM;

        public uint AmmoAmount;
        public bool IsForceEquip;

        [Space(10)]
        public SplitMode ReloadType;
        [SerializeReference]
        public ReloadTypeInfoExt ReloadTypeExtension;

        [Space(10)]
        public AttackKind UseType;
        [SerializeReference]
        public UseTypeInfoExt UseTypeExtension;

        /// <summary>
        /// Private references that the properties further down load on demand; AssetType names the
        /// asset type each reference is expected to hold.
        /// </summary>
        [Header("View")]
        [SerializeField]
        [AssetType(typeof(WeaponTemplate))]
        private AssetRef _soundsTemplate;
        [SerializeField]
        [AssetType(typeof(Sprite))]
        private AssetRef _spriteIcon;
        [SerializeField]
        [AssetType(typeof(GameObject))]
        private AssetRef _prefab;
        [SerializeField]
        [AssetType(typeof(GameObject))]
        private AssetRef _uiPrefab;
        [SerializeField]
        [AssetType(typeof(RuntimeAnimatorController))]
        private AssetRef _armsAnimatorController;
        [SerializeField]
        [AssetType(typeof(RuntimeAnimatorController))]
        private AssetRef _tpsAnimatorController;
        [SerializeField]
        [AssetType(typeof(RuntimeAnimatorController))]
        private AssetRef _lobbyAnimatorController;

        [Header("Available Attachments")]
        public bool IsHaveFoldedSights;
        /// <summary>
        /// Receivers and Stocks use their own element types, so InitWithGDInfo leaves them out of
        /// the Attachments map; only the eight AttachmentWithLevel lists are reachable by slot.
        /// </summary>
        public List<ReceiverAttachmentWithLevel> Receivers;
        public List<AttachmentWithLevel> Triggers;
        public List<AttachmentWithLevel> Barrels;
        public List<AttachmentWithLevel> Underbarrels;
        public List<AttachmentWithLevel> Grips;
        public List<AttachmentWithLevel> Lasers;
        public List<AttachmentWithLevel> Magazines;
        public List<AttachmentWithLevel> Muzzles;
        public List<AttachmentWithLevel> Scopes;
        public List<StockAttachmentWithLevel> Stocks;

        [NonReorderable]
        public CamoChallengeData[] CamoChallenges;
        [Serializable]
        public struct CamoChallengeData
        {
            public CamoUnlockType UnlockType;
            public byte RequiredLevel;
            public AllItemCategory RequiredCategory;

            [NonReorderable]
            public MasterCamoHighlightPerValue[] MastersCamoHighlights;

            [Highlight(true)]
            public BattleHighlight Highlight;
            /// <summary>
            /// Data stored under the name TargetValue still loads into this field, which lets the
            /// read-only property below use that name.
            /// </summary>
            [FormerlySerializedAs("TargetValue")]
            public ushort _targetValue;
            public ushort TargetValue
            {
                get
                {
                    // When any master-camo entries exist the struct-level target reads as 0, and
                    // only the per-entry TargetValue fields are left as targets. Example:
                    // _targetValue 50 with two master entries gives 0, and with a null or empty
                    // array gives 50.
                    if (MastersCamoHighlights != null && MastersCamoHighlights.Length > 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return _targetValue;
                    }
                }
            }

            public enum CamoUnlockType
            {
                None,
                ByLevel,
                ByCamosInCategory,
                ByAllCamos,
                MasterCamos,
            }

            [Serializable]
            public struct MasterCamoHighlightPerValue
            {
                public MasterCamoUnlockType UnlockType;
                [Highlight(true)]
                public BattleHighlight Highlight;
                public ushort TargetValue;

                public enum MasterCamoUnlockType
                {
                    ByDefault,
                    ByRegularCamos
                }
            }
        }

        [NonReorderable]
        public DetailColorChallengeData[] DetailColorChallenges;
        [Serializable]
        public struct DetailColorChallengeData
        {
            public DetailColorUnlockType UnlockType;
            public byte RequiredLevel;
            public AllItemCategory RequiredCategory;

            [Highlight(true)]
            public BattleHighlight Highlight;
            [FormerlySerializedAs("TargetValue")]
            public ushort _targetValue;
            /// <summary>
            /// Unlike camo data there is no master variant, so this always returns the stored
            /// value.
            /// </summary>
            public ushort TargetValue
            {
                get
                {
                    return _targetValue;
                }
            }

            public enum DetailColorUnlockType
            {
                None,
                ByLevel,
                ByColorsInCategory,
                ByAllColors
            }
        }

        /// <summary>
        /// One entry per level, so the count is the maximum level; see MaxLevel.
        /// </summary>
        public List<uint> ExpSettings;

        public WeaponHandPoseType CrosshairType;
        public int CrosshairSize;

        public Vector3 CustomOperatorCameraOffset;
        public Vector3 CustomOperatorPreviewAnimRotate;
        public Vector3 CustomOperatorPreviewAnimPosition;

        public Vector3 CustomGunsmithRotation;
        public Vector3 CustomGunsmithPosition;

        public Vector3 CustomIconRotation;
        public Vector3 CustomIconScale;

        [Header("Ads Settings")]
        public bool IsCorrectAdsXPos;
        public bool IsFixedAdsZPos;
        public float AdsLerpSpeed;
        public float AdsEnterAnimTime;
        public float AdsEnterMultiplier;
        public float AdsExitAnimTime;
        public float AdsExitMultiplier;

        [Header("Movement Settings")]
        public float MovementSpeedMultiplier;
        public float MovementAdsSpeedMultiplier;
        public WeaponSwaySettings SwaySettings;

        /// <summary>
        /// Null until InitWithGDInfo runs; after that it maps eight slots (Trigger through Scope)
        /// to the same list objects held in the matching fields.
        /// </summary>
        public Dictionary<AttachmentSlot, List<AttachmentWithLevel>> Attachments { get; private set; }

        public Sprite Icon
        {
            get
            {
                // Loads on every read, with no caching, unlike UiPrefab.
                return _spriteIcon.LoadSprite();
            }
        }
        /// <summary>
        /// Also loads on every read; PrefabAsync below is the awaitable form of this load.
        /// </summary>
        public GameObject Prefab => _prefab.LoadPrefab();
        public GameObject UiPrefab
        {
            get
            {
                // The first read loads and stores the prefab, and later reads return the stored
                // reference without loading again.
                _cachedUIPrefab ??= _uiPrefab.LoadPrefab();
                return _cachedUIPrefab;
            }
        }
        /// <summary>
        /// Each read starts a new load task; the result is not stored in any field.
        /// </summary>
        public UniTask<GameObject> PrefabAsync => _prefab.LoadPrefabAsyncUniTask();
        public AssetRef SoundsTemplate => _soundsTemplate;
        private GameObject _cachedUIPrefab;
        private RuntimeAnimatorController _cachedArmsAnimator;
        private RuntimeAnimatorController _cachedTpsAnimator;
        public UniTask<RuntimeAnimatorController> ArmsAnimatorController
        {
            get
            {
                // The load runs inside the getter on the first read, and the result passes through
                // RecyclePrefab before it is stored. The UniTask that is returned is built from
                // the stored controller, so later reads skip loading.
                _cachedArmsAnimator ??= _armsAnimatorController.LoadAnimatorController().RecyclePrefab();
                return _cachedArmsAnimator.AsUniTaskResult();
            }
        }
        public UniTask<RuntimeAnimatorController> TpsAnimatorController
        {
            get
            {
                // Works like ArmsAnimatorController, but with its own cache field and asset
                // reference.
                _cachedTpsAnimator ??= _tpsAnimatorController.LoadAnimatorController().RecyclePrefab();
                return _cachedTpsAnimator.AsUniTaskResult();
            }
        }
        /// <summary>
        /// Returned as a raw reference, with no load or cache, so the caller loads the lobby
        /// controller itself.
        /// </summary>
        public AssetRef LobbyAnimatorController => _lobbyAnimatorController;

        /// <summary>
        /// Cast to byte, so a list longer than 255 entries wraps, e.g. 256 entries give 0, and a
        /// null ExpSettings throws.
        /// </summary>
        public byte MaxLevel => (byte)ExpSettings.Count;
        public uint DefaultMagCapacity => UseTypeExtension is ShootUseTypeInfoExt shoot ? shoot.MagCapacity : 0;
        /// <summary>
        /// These four checks look up SubCategory in the static arrays below, and the arrays
        /// overlap: Knife is both melee and knife, and ThrowingKnife is both knife and throwing.
        /// </summary>
        public bool IsShootingWeapon => ShootingSubCategories.Contains(SubCategory);
        public bool IsMeleeWeapon => MeleeSubCategories.Contains(SubCategory);
        /// <summary>
        /// Same as the negation of IsMeleeWeapon, so only the Knife subcategory cannot bash.
        /// </summary>
        public bool IsCanUseBash => IsMeleeWeapon ? false : true;
        public bool IsKnife => KnivesSubCategories.Contains(SubCategory);
        public bool IsThrowingWeapon => ThrowingWeaponSubCategories.Contains(SubCategory);
        /// <summary>
        /// Driven by Rpm and not by the Explosive category: any weapon whose use extension is null,
        /// is neither shoot nor melee, or has RPM 0 reports true.
        /// </summary>
        public bool IsExplosive => Rpm == 0;

        /// <summary>
        /// Stored and copied in InitWithGDInfo but not added into Rpm here.
        /// </summary>
        public float RpmBoost;
        /// <summary>
        /// Takes RPM from whichever use extension subtype is set. Example: a ShootUseTypeInfoExt
        /// with RPM 600 gives 600, and a null extension gives 0.
        /// </summary>
        public int Rpm => UseTypeExtension switch { ShootUseTypeInfoExt shoot => shoot.RPM, MeleeUseTypeInfoExt melee => melee.RPM, _ => 0 };
        /// <summary>
        /// The base type stores the subcategory as a value that is cast straight to WeaponCategory,
        /// so both must use the same numbering.
        /// </summary>
        public WeaponCategory SubCategory => (WeaponCategory)Type.SubCategory;
        private static readonly WeaponCategory[] ShootingSubCategories = { WeaponCategory.Pistol, WeaponCategory.Shotgun, WeaponCategory.SniperRifles, WeaponCategory.AssaultRifles, WeaponCategory.SMG, WeaponCategory.Explosive, WeaponCategory.Other };
        private static readonly WeaponCategory[] MeleeSubCategories = { WeaponCategory.Knife };
        private static readonly WeaponCategory[] KnivesSubCategories = { WeaponCategory.Knife, WeaponCategory.ThrowingKnife };
        private static readonly WeaponCategory[] ThrowingWeaponSubCategories = { WeaponCategory.ThrowingKnife, WeaponCategory.Projectile };

        /// <summary>
        /// Reads back the seven boolean fields that InitWithGDInfo sets from the entry's flags; any
        /// other flag value reports false.
        /// </summary>
        public bool HasFlag(WeaponFlags flag) => flag switch
        {
            WeaponFlags.IsSecret => IsSecret,
            WeaponFlags.IsComingSoon => IsComingSoon,
            WeaponFlags.IsLockEquip => IsLockEquip,
            WeaponFlags.IsForceEquip => IsForceEquip,
            WeaponFlags.IsHaveFoldedSights => IsHaveFoldedSights,
            WeaponFlags.IsCorrectAdsXPos => IsCorrectAdsXPos,
            WeaponFlags.IsFixedAdsZPos => IsFixedAdsZPos,
            _ => false
        };

        /// <summary>
        /// Returns the highlight of the first camo challenge whose UnlockType equals the
        /// attachment's. A null attachment instead matches the entry with
        /// CamoAttachmentInfo.EmptyCamoUnlockType. With no match the result is a default
        /// BattleHighlight, and a null CamoChallenges array throws.
        /// </summary>
        public BattleHighlight GetHighlight(CamoAttachmentInfo attachment)
        {
            for (int i = 0; i < CamoChallenges.Length; i++)
            {
                if (attachment != null)
                {
                    if (attachment.UnlockType == CamoChallenges[i].UnlockType)
                    {
                        return CamoChallenges[i].Highlight;
                    }
                }
                else if (CamoChallenges[i].UnlockType == CamoAttachmentInfo.EmptyCamoUnlockType)
                {
                    return CamoChallenges[i].Highlight;
                }
            }
            return default;
        }

        /// <summary>
        /// Same lookup over DetailColorChallenges, where a null attachment matches
        /// DetailColorAttachmentInfo.NoneDetailColorUnlockType.
        /// </summary>
        public BattleHighlight GetHighlight(DetailColorAttachmentInfo attachment)
        {
            for (int i = 0; i < DetailColorChallenges.Length; i++)
            {
                if (attachment != null)
                {
                    if (attachment.UnlockType == DetailColorChallenges[i].UnlockType)
                    {
                        return DetailColorChallenges[i].Highlight;
                    }
                }
                else if (DetailColorChallenges[i].UnlockType == DetailColorAttachmentInfo.NoneDetailColorUnlockType)
                {
                    return DetailColorChallenges[i].Highlight;
                }
            }
            return default;
        }
        /// <summary>
        /// Declared with new, not override, so this runs only when called through a WeaponInfo
        /// reference; a call through a TypeInfo reference reaches the base version.
        /// </summary>
        public new ushort GetChallengeTargetValue(bool isPrefix = false, bool isIgnorePrestige = false)
        {
            if (true) // weapons here have only the basic paint
            {
                // With isPrefix set this returns a fixed 10; otherwise the base result is passed
                // through with the same arguments.
                if (isPrefix)
                {
                    return 10;
                }
                else
                {
                    return base.GetChallengeTargetValue(isPrefix, isIgnorePrestige);
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Overwrites this asset's values with the runtime entry for ID. AutoFireChargeTime, the
        /// private asset references and the cached prefab and controllers are not touched and keep
        /// their serialized or loaded values.
        /// </summary>
        public override void InitWithGDInfo(GDInfoRuntime info)
        {
            var result = info.Weapons[ID];
            Rarity = result.Rarity;
            // The entry packs these booleans as flags, and each is unpacked with its own HasFlag
            // call.
            IsSecret = result.HasFlag(WeaponFlags.IsSecret);
            IsComingSoon = result.HasFlag(WeaponFlags.IsComingSoon);
            IsLockEquip = result.HasFlag(WeaponFlags.IsLockEquip);
            IsForceEquip = result.HasFlag(WeaponFlags.IsForceEquip);
            LevelLock = result.LevelLock;
            SubCategoryExtension = result.SubCategoryExtension;
            ArsenalCategory = result.ArsenalCategory;
            LoadoutSlotType = result.LoadoutSlotType;
            WeaponPivot = result.WeaponPivot;
            Damage = result.Damage;
            DamageHeadMultiplier = result.DamageHeadMultiplier;
            RigidbodyPower = result.RigidbodyPower;
            BashDamage = result.BashDamage;
            BashRange = result.BashRange;
            ExpSettings = result.ExpSettings;
            IsHaveFoldedSights = result.HasFlag(WeaponFlags.IsHaveFoldedSights);
            Receivers = result.Receivers;
            Triggers = result.Triggers;
            Barrels = result.Barrels;
            Underbarrels = result.Underbarrels;
            Grips = result.Grips;
            Lasers = result.Lasers;
            Magazines = result.Magazines;
            Muzzles = result.Muzzles;
            Scopes = result.Scopes;
            Stocks = result.Stocks;
            CamoChallenges = result.CamoChallenges;
            DetailColorChallenges = result.DetailColorChallenges;
            RpmBoost = result.RpmBoost;
            ReloadType = result.ReloadType;
            ReloadTypeExtension = result.ReloadTypeExtension;
            BashRPM = result.BashRPM;
            UseType = result.UseType;
            UseTypeExtension = result.UseTypeExtension;
            AmmoAmount = result.AmmoAmount;
            CrosshairType = result.CrosshairType;
            CrosshairSize = result.CrosshairSize;
            CustomOperatorCameraOffset = result.CustomOperatorCameraOffset;
            CustomOperatorPreviewAnimRotate = result.CustomOperatorPreviewAnimRotate;
            CustomOperatorPreviewAnimPosition = result.CustomOperatorPreviewAnimPosition;
            CustomGunsmithRotation = result.CustomGunsmithRotation;
            CustomGunsmithPosition = result.CustomGunsmithPosition;
            CustomIconRotation = result.CustomIconRotation;
            CustomIconScale = result.CustomIconScale;
            IsCorrectAdsXPos = result.HasFlag(WeaponFlags.IsCorrectAdsXPos);
            IsFixedAdsZPos = result.HasFlag(WeaponFlags.IsFixedAdsZPos);
            AdsLerpSpeed = result.AdsLerpSpeed;
            AdsEnterAnimTime = result.AdsEnterAnimTime;
            AdsEnterMultiplier = result.AdsEnterMultiplier;
            AdsExitAnimTime = result.AdsExitAnimTime;
            AdsExitMultiplier = result.AdsExitMultiplier;
            MovementSpeedMultiplier = result.MovementSpeedMultiplier;
            MovementAdsSpeedMultiplier = result.MovementAdsSpeedMultiplier;
            SwaySettings = result.SwaySettings;
            // Built last so it picks up the lists assigned just above. Keys read the fields at
            // this point, so replacing a field later does not update the map.
            Attachments = new Dictionary<AttachmentSlot, List<AttachmentWithLevel>>
            {
                [AttachmentSlot.Trigger] = Triggers, [AttachmentSlot.Barrel] = Barrels, [AttachmentSlot.Underbarrel] = Underbarrels,
                [AttachmentSlot.Grip] = Grips, [AttachmentSlot.Laser] = Lasers, [AttachmentSlot.Magazine] = Magazines,
                [AttachmentSlot.Muzzle] = Muzzles, [AttachmentSlot.Scope] = Scopes
            };
        }
    }

}

/*
 * Builds the runtime view of game-design data from a GDInfo source. Create assigns every settings
 * object and section field from the source, then registers each non-null section under its Kind,
 * gives that kind an 8-bit subcategory width, initializes the section against this runtime and
 * indexes its infos by Id. Only after every section is processed does each collected TypeInfo
 * receive InitWithGDInfo, so an info can resolve entries from any section. The result is stored in
 * the static _runtime, and lookups then use EntityType.Id against _infos or Kind against the
 * section and bit-width maps.
 */
using Telnovik.Utils;
using System;
using System.Collections.Generic;
using CombatMaster.GDI.Actors;
using CombatMaster.GDI.Loot;
using UnityEngine;

namespace CombatMaster.GDI
{
    [Serializable]
    public class GDInfoRuntime
    {
        /// <summary>
        /// Holds the instance produced by the most recent Create call, assigned as its last step;
        /// it stays null until Create has run.
        /// </summary>
        internal static GDInfoRuntime _runtime;

        [SerializeField, Space(10), ReadOnly]
        ushort _version;

        [SerializeField, Space(10)]
        ProfileFreshData _profileFreshData;

        [SerializeField] BattleInfo _battleInfo;
        [SerializeField] LevelsInfo _levelsInfo;
        [SerializeField] DailyTasksInfo _dailyTasksInfo;
        [SerializeField] LeaderboardsInfo _leaderboardsInfo;
        [SerializeField] DeviceVibrationSettings _deviceVibrationSettings;
        [SerializeField] InputSettingsInfo _inputSettingsInfo;
        [SerializeField] NickNameGenerator _nickNameGenerator;

        [Header("Info Sections")]
        [SerializeField] internal OperatorsGdInfoSection _operators;
        [SerializeField] internal WeaponsGdInfoSection _weapons;
        [SerializeField] internal LootGdInfoSection _loot;
        [SerializeField] internal CharacterGdInfoSection _character;
        [SerializeField] internal MatchesGdInfoSection _matches;
        [SerializeField] internal MapsGdInfoSection _maps;
        [SerializeField] internal ActorsGdInfoSection _actors;
        [SerializeField] internal PerksGdInfoSection _perks;
        [SerializeField] internal AttachmentsGdInfoSection _attachments;
        [SerializeField] internal ResourcesGDInfoSection _resources;

        [Header("Misc")]
        public List<int> ShowRateAppPeriods;

        /// <summary>
        /// Keyed by TypeInfo.Id across all sections; filled by RegisterInfos, where a later info
        /// with an existing Id replaces the earlier one.
        /// </summary>
        internal Dictionary<uint, TypeInfo> _infos;
        /// <summary>
        /// One section per Kind; registering a second section with the same Kind replaces the
        /// first.
        /// </summary>
        Dictionary<EntityType.Category, GdInfoSection> _sections;
        /// <summary>
        /// Bit width of the subcategory field per kind; Create writes 8 for each registered
        /// section, so kinds with no section have no entry here.
        /// </summary>
        Dictionary<EntityType.Category, byte> _bitsSubcategoryByKind;

        public static GDInfoRuntime Create(GDInfo source)
        {
            var runtime = new GDInfoRuntime
            {
                _version = source._version, _profileFreshData = source._profileFreshData, _battleInfo = source._battleInfo,
                _levelsInfo = source._levelsInfo, _dailyTasksInfo = source._dailyTasksInfo, _leaderboardsInfo = source._leaderboardsInfo,
                _deviceVibrationSettings = source._deviceVibrationSettings, _inputSettingsInfo = source._inputSettingsInfo,
                _nickNameGenerator = source._nickNameGenerator, _operators = source._operators, _weapons = source._weapons,
                _loot = source._loot, _character = source._character, _matches = source._matches, _maps = source._maps,
                _actors = source._actors, _perks = source._perks, _attachments = source._attachments, _resources = source._resources,
                ShowRateAppPeriods = source.ShowRateAppPeriods,
                _infos = new Dictionary<uint, TypeInfo>(), _sections = new Dictionary<EntityType.Category, GdInfoSection>(),
                _bitsSubcategoryByKind = new Dictionary<EntityType.Category, byte>()
            };
            // Array order is registration order, so when two sections share a Kind or two infos
            // share an Id, the one later in this list wins.
            GdInfoSection[] sections = { runtime._operators, runtime._weapons, runtime._loot, runtime._character, runtime._matches,
                runtime._maps, runtime._actors, runtime._perks, runtime._attachments, runtime._resources };
            foreach (var section in sections)
            {
                // A skipped section gets no Kind entry and no bit width, so GetSection,
                // GetSubcategoryBits and the subcategory helpers throw KeyNotFoundException for
                // its kind.
                if (section == null)
                    continue;
                runtime.AddSection(section);
                runtime._bitsSubcategoryByKind[section.Kind] = 8;
                // Runs after the section is in _sections but before its own infos are added to
                // _infos.
                section.Initialize(runtime);
                runtime.RegisterInfos(section);
            }
            // Second pass over the finished map: deferring InitWithGDInfo until now lets an info
            // from an early section resolve ids registered by later ones.
            foreach (var info in runtime._infos.Values)
                info.InitWithGDInfo(runtime);
            return _runtime = runtime;
        }

        #region Properties

        public LootGdInfoSection Loot => _loot;

        public LevelsInfo LevelsInfo => _levelsInfo;

        /// <summary>
        /// SetVersion, GetVersion and GetDataVersion all read or write this same _version field.
        /// </summary>
        public ushort Version
        {
            get => _version;
            set => _version = value;
        }

        Dictionary<EntityType.Category, byte> BitsSubcategoryByKind
        {
            get => _bitsSubcategoryByKind;
            set => _bitsSubcategoryByKind = value;
        }

        public MatchesGdInfoSection Matches => _matches;

        public DailyTasksInfo DailyTasksInfo => _dailyTasksInfo;

        public BattleInfo BattleInfo => _battleInfo;

        public NickNameGenerator NickNameGenerator => _nickNameGenerator;

        public PerksGdInfoSection Perks => _perks;

        public InputSettingsInfo InputSettingsInfo => _inputSettingsInfo;

        public AttachmentsGdInfoSection Attachments => _attachments;

        public LeaderboardsInfo LeaderboardsInfo => _leaderboardsInfo;

        public ProfileFreshData ProfileFreshData => _profileFreshData;

        Dictionary<EntityType.Category, byte> GetBitsSubcategoryByKind() => BitsSubcategoryByKind;

        Dictionary<EntityType.Category, byte> GetSubcategoryBitsMap() => BitsSubcategoryByKind;

        public LeaderboardsInfo GetLeaderboardsInfo() => LeaderboardsInfo;

        public LeaderboardsInfo GetLeaderboards() => LeaderboardsInfo;

        public DeviceVibrationSettings DeviceVibrationSettings => _deviceVibrationSettings;

        private T Resolve<T>(T gdInfo) where T : GdiScriptable => gdInfo;

        public CharacterGdInfoSection Character => _character;

        public WeaponsGdInfoSection Weapons => _weapons;

        public ActorsGdInfoSection Actors => _actors;

        public void SetVersion(ushort version) => Version = version;

        public ushort GetVersion()
        {
            return Version;
        }

        public ResourcesGDInfoSection Resources => _resources;

        public OperatorsGdInfoSection Operators => _operators;

        public MapsGdInfoSection Map => _maps;

        #endregion

        public ProfileFreshData GetProfileFreshData() => ProfileFreshData;

        public LevelsInfo GetLevelsInfo() => LevelsInfo;

        public LevelsInfo GetLevels() => LevelsInfo;

        public LevelsInfo GetLevelsData() => LevelsInfo;

        public BattleInfo GetBattleInfo() => BattleInfo;

        public AttachmentsGdInfoSection GetAttachments() => Attachments;

        public AttachmentsGdInfoSection GetAttachmentsSection() => Attachments;

        public LootGdInfoSection GetLoot() => Loot;

        public CharacterGdInfoSection GetCharacter() => Character;

        public CharacterGdInfoSection GetCharacterSection() => Character;

        public CharacterGdInfoSection GetCharacterInfo() => Character;

        public MapsGdInfoSection GetMaps() => Map;

        public ResourcesGDInfoSection GetResources() => Resources;

        /// <summary>
        /// Returns the section it was given; Create ignores the return value.
        /// </summary>
        private T AddSection<T>(T section) where T : GdInfoSection
        {
            RegisterSection(section);
            return section;
        }

        private void RegisterSection(GdInfoSection section)
        {
            _sections[section.Kind] = section;
        }

        private void RegisterInfos(GdInfoSection section)
        {
            // Indexer assignment rather than Add, so a duplicate Id overwrites instead of
            // throwing.
            foreach (var info in section.Infos)
                _infos[info.Id] = info;
        }

        /// <summary>
        /// Matches on Id alone and does not check whether a section for the type's Kind is
        /// registered.
        /// </summary>
        public bool TryGetInfo(EntityType type, out TypeInfo info)
        {
            return _infos.TryGetValue(type.Id, out info);
        }

        /// <summary>
        /// Stricter than TryGetInfo: if no section is registered for type.Kind it returns false
        /// with a null info, even when the Id exists in _infos.
        /// </summary>
        public bool TryGetKnownInfo(EntityType type, out TypeInfo info)
        {
            var flag = _sections.ContainsKey(type.Kind);
            if (flag)
            {
                flag = _infos.TryGetValue(type.Id, out info);
            }
            else
            {
                info = null;
            }
            return flag;
        }

        public bool Contains(EntityType type)
        {
            return _infos.ContainsKey(type.Id);
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown Id; FindInfo is the variant that returns null
        /// instead.
        /// </summary>
        public TypeInfo GetInfo(EntityType type)
        {
            return _infos[type.Id];
        }

        public TypeInfo FindInfo(EntityType type)
        {
            return TryGetInfo(type, out var info) ? info : null;
        }

        /// <summary>
        /// Returns null both when the Id is unknown and when the stored info is not a T, so callers
        /// cannot tell the two cases apart.
        /// </summary>
        public T Get<T>(EntityType type) where T : TypeInfo => FindInfo(type) as T;

        /// <summary>
        /// Throws KeyNotFoundException for a kind that had no section registered in Create.
        /// </summary>
        public byte GetSubcategoryBits(EntityType.Category kind)
        {
            return BitsSubcategoryByKind[kind];
        }

        public ushort GetDataVersion()
        {
            return Version;
        }

        /// <summary>
        /// Masks the enum value to the kind's bit width instead of rejecting it: with 8 bits the
        /// mask is (1 &lt;&lt; 8) - 1 = 255, so a value of 300 becomes 300 &amp; 255 = 44.
        /// </summary>
        public byte GetSubcategory(EntityType.Category kind, Enum subcategory)
        {
            var bits = BitsSubcategoryByKind[kind];
            return (byte)(Convert.ToInt32(subcategory) & ((1 << bits) - 1));
        }

        /// <summary>
        /// Checked counterpart of GetSubcategory: with 8 bits any value of 256 or more throws, so
        /// 300 throws while 200 is returned as 200.
        /// </summary>
        public byte GetSubcategoryCode(EntityType.Category kind, Enum subcategory)
        {
            var value = Convert.ToInt32(subcategory);
            var bits = BitsSubcategoryByKind[kind];
            if (value >= 1 << bits)
                throw new ArgumentOutOfRangeException(nameof(subcategory));
            return (byte)value;
        }

        /// <summary>
        /// Throws KeyNotFoundException when no section of this kind was registered, including one
        /// left null in the source.
        /// </summary>
        public GdInfoSection GetSection(EntityType.Category kind)
        {
            return _sections[kind];
        }
    }
}

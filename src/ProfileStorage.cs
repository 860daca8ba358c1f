/*
 * Holds a player's profile sections (info, stats, resources, character, arsenal, loot and quests)
 * and converts them to and from JSON with Newtonsoft and shared serializer settings, running the
 * conversion inside Task.Run and awaiting it as a UniTask. Only the fields marked JsonProperty are
 * written, so serverVersion and isAnonimLogin are left out of the JSON. NewProfile builds a
 * profile from each section's own initializer, and Clone copies one. The section properties return
 * refs, so callers change the stored fields directly.
 */
using CombatMaster;
using CombatMaster.Client.Profile.Data;
using CombatMaster.Client.Profile.Store;
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public partial class ProfileStorage
{
    public const string KEY = "ProfileStorage";
    public const ushort VERSION = 3;

    [JsonProperty(PropertyName = "Info")]
    private ProfileStorageInfo _info;

    [JsonProperty(PropertyName = "Stats")]
    private StatData _stats;
    [JsonProperty(PropertyName = "Resources")]
    private ResourceData _resources;

    [JsonProperty(PropertyName = "Character")]
    private CharacterData _character;

    [JsonProperty(PropertyName = "Arsenal")]
    private ArsenalData _arsenal;

    [JsonProperty(PropertyName = "Loot")]
    private LootData _loot;

    [JsonProperty(PropertyName = "Quests")]
    private QuestData _quests;

    private static readonly object _syncRoot = new object();
    private static readonly object _saveSyncRoot = new object();

    private int serverVersion = 0;
    private bool isAnonimLogin = false;

    public static UniTask<ProfileStorage> Load(string json)
    {
        return DeserializeProfileAsync(json);
    }

    public static async UniTask<ProfileStorage> DeserializeProfileAsync(String json)
    {
        ProfileStorage profile = null;

        // The JSON parsing runs on a thread-pool task, and the result is captured through the
        // closure variable.
        await Task.Run(() =>
        {
            profile = JsonConvert.DeserializeObject<ProfileStorage>(json, JsonExtensions.jsonSerializerSettings);
        });

        return profile;
    }

    public static ProfileStorage NewProfile(IStorage storage)
    {
        ProfileStorage profile = new ProfileStorage();
        profile._resources = new ResourceData().NewCurrencyWallet();

        profile._info = ProfileStorageInfoBuilder.NewProfileInfo();

        profile._stats = new StatData();
        profile._character = new CharacterData().InitNewCharacter();
        profile._arsenal = new ArsenalData().InitNewArsenal();
        profile._loot = new LootData().InitNewLoot();
        profile._quests = QuestData.NewData();
        // A fresh profile takes its server version from the version that the new StatData carries.
        profile.serverVersion = profile._stats.Version;
        return profile;
    }

    public ref StatData Stats
    {
        get { return ref _stats; }
    }

    public void AddMatchExperience(uint xp)
    {
        _stats._experience += xp;
        var passes = _loot._battlePassDatas;
        // Only the entry for the current battle pass gets the experience. If there is no such
        // entry, just the overall stats experience grows.
        var index = passes.FindIndex(pass => pass.BattlePassId == CombatMaster.GDI.Managers.GameBins.Entities.Loot.CurrentBattlePass);
        if (index < 0)
            return;
        // The entry is read out, changed and stored back at the same index, so the change is kept
        // in the list even when entries are value types.
        var current = passes[index];
        current.TotalExperience += xp;
        passes[index] = current;
    }

    internal ProfileStorage Clone()
    {
        var profile = ShallowClone();

        // Stats is not reassigned here, so the clone keeps the field value that MemberwiseClone
        // copied.
        profile._info = _info;
        profile._character = _character.DeepClone();
        profile._loot = _loot.DeepClone();
        profile._quests = _quests.DeepClone();
        profile._arsenal = _arsenal.DeepClone();
        profile._resources = _resources.DeepClone();

        return profile;
    }

    public ref ProfileStorageInfo Info
    {
        get { return ref _info; }
    }

    public string Nickname
    {
        get => _info._name;
        set => _info._name = value;
    }

    public ref ArsenalData Arsenal
    {
        get { return ref _arsenal; }
    }

    public ref CharacterData Character
    {
        get { return ref _character; }
    }

    public ref ResourceData Resources
    {
        get { return ref _resources; }
    }

    public ref LootData Loot
    {
        get { return ref _loot; }
    }

    public ref QuestData Quests
    {
        get { return ref _quests; }
    }

    /// <summary>
    /// Returns the JSON text to the caller without writing it anywhere.
    /// </summary>
    public UniTask<string> Save() => SerializeProfileAsync();

    private ProfileStorage ShallowClone() => (ProfileStorage)MemberwiseClone();

    private async UniTask<string> SerializeProfileAsync()
    {
        string profileJson = null;

        await Task.Run(() =>
        {
            profileJson = JsonConvert.SerializeObject(this, JsonExtensions.jsonSerializerSettings);
        });

        return profileJson;
    }
}

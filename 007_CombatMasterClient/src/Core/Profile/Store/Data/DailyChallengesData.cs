using System;
using Newtonsoft.Json;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Runtime.Serialization;

namespace CombatMaster.Client.Profile.Store
{
    [JsonObject(MemberSerialization.OptIn)]
    public struct QuestData
    {
        [JsonProperty]
        internal ObscuredUInt Version;
        [JsonProperty]
        internal DailyChallengesData DailyChallenges;

        internal void Prepare() { }
        public DailyChallengesData GetDailyChallengesSnapshot() => default;
        internal void ValidateContext(StreamingContext context) { }
        internal void ApplyHighlight(ProfileState state, CombatMaster.GDI.BattleHighlight highlight) { }
        public DailyChallengesData GetDailyChallenges() => DailyChallenges;
        public int GetVersion() => (int)(uint)Version;
        internal void PrepareContext(StreamingContext context) { }
        public int GetChallengeCount() => default;
        internal void CheckContext(StreamingContext context) { }
        internal void AfterContext(StreamingContext context) { }
        internal void RecordHighlight(ProfileState state, CombatMaster.GDI.BattleHighlight highlight) { }

        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context) { }
        internal void OnContextLoaded(StreamingContext context) { }
        internal void OnContextSaving(StreamingContext context) { }

        public DailyChallengesData Challenges => DailyChallenges;
        public int GetProgress() => default;
        internal void RefreshContext(StreamingContext context) { }
        public int GetStoredVersion() => (int)(uint)Version;
        internal void OnContextRestored(StreamingContext context) { }

        public int CurrentDate => DailyChallenges.CurrentDate;
        internal void OnContextStored(StreamingContext context) { }
        internal void VerifyContext(StreamingContext context) { }
        internal void TrackHighlight(ProfileState state, CombatMaster.GDI.BattleHighlight highlight) { }
        internal void OnContextClosed(StreamingContext context) { }
        internal void Clear() { }
        public DailyChallengesData FetchDailyChallenges() => DailyChallenges;
        internal void InitContext(StreamingContext context) { }
        internal void OnContextOpened(StreamingContext context) { }
        public DailyChallengesData LoadDailyChallenges() => DailyChallenges;
        public int GetStreak() => default;
        internal void SyncContext(StreamingContext context) { }
        public DailyChallengesData ReadDailyChallenges() => DailyChallenges;
        internal void StoreHighlight(ProfileState state, CombatMaster.GDI.BattleHighlight highlight) { }
        internal void FinishContext(StreamingContext context) { }

        [OnSerializing]
        internal void OnSerializing(StreamingContext context) { }
    }
}

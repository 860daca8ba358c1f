/*
 * Builds and keeps the daily challenges for a profile, with three tasks taken from the
 * DailyTasksInfo settings and stamped with a day number counted from the Unix epoch. Prepare
 * compares that day number with today's and replaces the whole set when they differ.
 * ApplyHighlight, and the RecordHighlight, TrackHighlight and StoreHighlight wrappers, first
 * refresh the day and then count a battle highlight toward every open task whose highlight
 * matches. Only GetDailyChallenges and ApplyHighlight refresh the day; the other accessors return
 * the stored data as it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CombatMaster.GDI.Managers;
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

        public static QuestData NewData()
        {
            var info = GameBins.Entities.DailyTasksInfo;
            var tasks = new[] { (info.Task1Highlight, info.Task1TargetRange), (info.Task2Highlight, info.Task2TargetRange), (info.Task3Highlight, info.Task3TargetRange) };
            return new QuestData
            {
                Version = ProfileStorage.VERSION,
                DailyChallenges = new DailyChallengesData
                {
                    CurrentDate = (int)(AccountManager.PreciseTime - DateTime.UnixEpoch).TotalDays,
                    Tasks = tasks.Select((task, i) => new DailyChallengeTaskData { Index = (byte)i, Highlight = task.Item1, TargetValue = task.Item2.Value }).ToList()
                }
            };
        }

        internal void Prepare()
        {
            // A full fresh set is built only to read its date. On a day change, the counters and
            // claims from the old day are all dropped with the old tasks.
            var today = NewData().DailyChallenges;
            if (today.CurrentDate != DailyChallenges.CurrentDate)
                DailyChallenges = today;
        }
        public DailyChallengesData GetDailyChallengesSnapshot() => DailyChallenges.DeepClone();
        internal void ValidateContext(StreamingContext context) { }
        internal void ApplyHighlight(ProfileState state, CombatMaster.GDI.BattleHighlight highlight)
        {
            Prepare();
            // A null list is replaced by an empty one, so the loop does not run and nothing is
            // stored.
            var tasks = DailyChallenges.Tasks ?? new List<DailyChallengeTaskData>();
            for (var i = 0; i < tasks.Count; i++)
            {
                var task = tasks[i];
                // Completed tasks stop counting, and only a task whose Highlight equals the given
                // highlight is counted.
                if (task.IsCompleted || !task.Highlight.Equals(highlight)) continue;
                task.CounterValue++;
                // The list is the same object that DailyChallenges.Tasks refers to, so writing
                // back here updates the stored task.
                tasks[i] = task;
            }
        }
        public DailyChallengesData GetDailyChallenges()
        {
            Prepare();
            return DailyChallenges;
        }
        /// <summary>
        /// In an unchecked context, a stored value above int.MaxValue wraps around: 4294967295
        /// becomes -1.
        /// </summary>
        public int GetVersion() => (int)(uint)Version;
        internal void PrepareContext(StreamingContext context) { }
        public int GetChallengeCount() => DailyChallenges.Tasks?.Count ?? 0;
        internal void CheckContext(StreamingContext context) { }
        internal void AfterContext(StreamingContext context) { }
        internal void RecordHighlight(ProfileState state, CombatMaster.GDI.BattleHighlight highlight) => ApplyHighlight(state, highlight);

        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context) { }
        internal void OnContextLoaded(StreamingContext context) { }
        internal void OnContextSaving(StreamingContext context) { }

        /// <summary>
        /// The returned copy still shares the Tasks list, so calling Claim on the copy changes the
        /// stored tasks. The date is not refreshed here.
        /// </summary>
        public DailyChallengesData Challenges => DailyChallenges;
        /// <summary>
        /// Returns 0 when Tasks is null.
        /// </summary>
        public int GetProgress() => DailyChallenges.Tasks?.Count(task => task.IsCompleted) ?? 0;
        internal void RefreshContext(StreamingContext context) { }
        public int GetStoredVersion() => (int)(uint)Version;
        internal void OnContextRestored(StreamingContext context) { }

        public int CurrentDate => DailyChallenges.CurrentDate;
        internal void OnContextStored(StreamingContext context) { }
        internal void VerifyContext(StreamingContext context) { }
        internal void TrackHighlight(ProfileState state, CombatMaster.GDI.BattleHighlight highlight) => ApplyHighlight(state, highlight);
        internal void OnContextClosed(StreamingContext context) { }
        internal void Clear() { }
        public DailyChallengesData FetchDailyChallenges() => DailyChallenges;
        internal void InitContext(StreamingContext context) { }
        internal void OnContextOpened(StreamingContext context) { }
        public DailyChallengesData LoadDailyChallenges() => DailyChallenges;
        /// <summary>
        /// Always returns 0.
        /// </summary>
        public int GetStreak() => default;
        internal void SyncContext(StreamingContext context) { }
        public DailyChallengesData ReadDailyChallenges() => DailyChallenges;
        internal void StoreHighlight(ProfileState state, CombatMaster.GDI.BattleHighlight highlight) => ApplyHighlight(state, highlight);
        internal void FinishContext(StreamingContext context) { }

        [OnSerializing]
        internal void OnSerializing(StreamingContext context) { }
    }
}

using System.Collections.Generic;
using Newtonsoft.Json;

namespace CombatMaster.Client.Profile.Store
{
    /// <summary>
    /// The daily challenges given on a day: their tasks, in order
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public struct DailyChallengesData
    {
        /// <summary>
        /// Day the tasks were given on, in days since 1970-01-01 (UTC)
        /// </summary>
        [JsonProperty]
        public int CurrentDate;

        [JsonProperty]
        public List<DailyChallengeTaskData> Tasks;

        /// <summary>
        /// Marks the task's reward taken: only once, and only when the task is completed
        /// </summary>
        public bool Claim(int index)
        {
            var task = Tasks[index];
            if (!task.IsCompleted || task.IsClaimed)
            {
                return false;
            }

            task.IsClaimed = true;
            Tasks[index] = task;
            return true;
        }
    }
}

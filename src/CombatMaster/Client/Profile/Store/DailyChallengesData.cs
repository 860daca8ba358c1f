/*
 * Stores the day number and task list of the daily challenges, and marks one task as claimed only
 * if it is completed and not already claimed.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CombatMaster.Client.Profile.Store
{
    [JsonObject(MemberSerialization.OptIn)]
    public struct DailyChallengesData
    {
        [JsonProperty]
        public int CurrentDate;

        [JsonProperty]
        public List<DailyChallengeTaskData> Tasks;

        public bool Claim(int index)
        {
            // An index outside the list makes the List indexer throw, and a null Tasks throws as
            // well.
            var task = Tasks[index];
            if (!task.IsCompleted || task.IsClaimed)
            {
                return false;
            }

            task.IsClaimed = true;
            // Writing the changed element back keeps the change in Tasks even if the task type is
            // a value type.
            Tasks[index] = task;
            return true;
        }
    }
}

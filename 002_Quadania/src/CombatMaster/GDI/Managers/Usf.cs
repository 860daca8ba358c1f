using System.Collections.Generic;

namespace CombatMaster.GDI.Managers
{
    /// <summary>
    /// The state of the running game: the player's progress
    /// </summary>
    public static class Usf
    {
        public static readonly StateServiceInfo StateService = new();

        public class StateServiceInfo
        {
            public readonly PlayerState Player = new();
        }

        public class PlayerState
        {
            public readonly PlayerProgress ProgressInfo = new();
        }

        /// <summary>
        /// Entities are open to the player unless the progress locks them
        /// </summary>
        public class PlayerProgress
        {
            public readonly HashSet<EntityType> Locked = new();

            public bool IsUnlocked(EntityType type) => !Locked.Contains(type);
        }
    }
}

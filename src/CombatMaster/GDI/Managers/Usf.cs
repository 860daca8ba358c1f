/*
 * Static chain of state objects that ends in a set of locked entity types. IsUnlocked is true for
 * any type not found in Locked, so an empty set unlocks everything.
 */
using System.Collections.Generic;

namespace CombatMaster.GDI.Managers
{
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

        public class PlayerProgress
        {
            public readonly HashSet<EntityType> Locked = new();

            public bool IsUnlocked(EntityType type) => !Locked.Contains(type);
        }
    }
}

using System;

namespace CombatMaster.Battle.Gameplay.Player
{
    /// <summary>
    /// How the player's body is locked to a target (the lock root)
    /// </summary>
    [Serializable]
    public class PlayerLockParams
    {
        public enum Mode
        {
            None,
            FreeLock,
            HardLock
        }

        public Mode CurrentMode;
    }
}

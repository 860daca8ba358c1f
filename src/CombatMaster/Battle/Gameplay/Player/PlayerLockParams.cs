/*
 * Serializable lock settings holding one mode: none, free lock or hard lock.
 */
using System;

namespace CombatMaster.Battle.Gameplay.Player
{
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

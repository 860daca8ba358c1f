using System;
using Telnovik.Audio;

namespace CombatMaster.Battle.Gameplay
{
    /// <summary>
    /// A sound that keeps playing while an action repeats (a surface taking hits)
    /// </summary>
    [Serializable]
    public class ActionBasedContinuousSoundPlayer
    {
        public AudioItem Sound;
    }
}

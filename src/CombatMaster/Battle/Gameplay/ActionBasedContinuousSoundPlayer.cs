/*
 * Serializable holder exposing one audio item as a public field.
 */
using System;
using Telnovik.Audio;

namespace CombatMaster.Battle.Gameplay
{
    [Serializable]
    public class ActionBasedContinuousSoundPlayer
    {
        public AudioItem Sound;
    }
}

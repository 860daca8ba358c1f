/*
 * Exposes a serialized master AudioMixer through a static Instance set when a component wakes.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace CombatMaster.View
{
    public class SRMixers : MonoBehaviour
    {
        public static SRMixers Instance { get; private set; }

        [SerializeField] private AudioMixer _masterMixer;

        public AudioMixer MasterMixer => _masterMixer;

        /// <summary>
        /// Instance stays null until an SRMixers wakes, and the last one to wake wins.
        /// </summary>
        private void Awake() => Instance = this;
    }
}

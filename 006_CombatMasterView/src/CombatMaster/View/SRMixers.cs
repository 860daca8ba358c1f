using UnityEngine;
using UnityEngine.Audio;

namespace CombatMaster.View
{
    /// <summary>The scene's audio mixers as the debug options reach them.</summary>
    public class SRMixers : MonoBehaviour
    {
        public static SRMixers Instance { get; private set; }

        [SerializeField] private AudioMixer _masterMixer;

        public AudioMixer MasterMixer => _masterMixer;

        private void Awake() => Instance = this;
    }
}

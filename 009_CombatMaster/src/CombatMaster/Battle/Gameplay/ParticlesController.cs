using UnityEngine;

namespace CombatMaster.Battle.Gameplay
{
    /// <summary>
    /// Plays the particle systems of an effect together
    /// </summary>
    public class ParticlesController : MonoBehaviour
    {
        public bool IsPlaying => GetComponentInChildren<ParticleSystem>(true) is { isPlaying: true };

        public void Play()
        {
            gameObject.SetActive(true);
            foreach (var particles in GetComponentsInChildren<ParticleSystem>(true))
                particles.Play();
        }

        public void Stop()
        {
            foreach (var particles in GetComponentsInChildren<ParticleSystem>(true))
                particles.Stop();
        }
    }
}

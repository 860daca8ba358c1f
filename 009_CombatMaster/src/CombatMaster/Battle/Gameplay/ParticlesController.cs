using UnityEngine;

namespace CombatMaster.Battle.Gameplay
{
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

/*
 * Starts and stops every particle system under this object, including inactive ones. Play also
 * activates the object, but Stop leaves it active.
 */
using UnityEngine;

namespace CombatMaster.Battle.Gameplay
{
    public class ParticlesController : MonoBehaviour
    {
        public void Play()
        {
            // The object is activated first, because particle systems on an inactive object do not
            // play.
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

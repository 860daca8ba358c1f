/*
 * Plays the particle effect and sound for a hit, looking up the entry for a tracer color or
 * surface kind in tables set in the inspector. Awake stops every configured effect so that nothing
 * plays until one of the play methods starts a single entry.
 */
using UnityEngine;

namespace CombatMaster.Battle.Gameplay
{
    public class FXImpact : MonoBehaviour
    {
        [UnityEngine.SerializeField]
        private AudioSource _source;
        [UnityEngine.SerializeField]
        [Telnovik.Utils.Table]
        private SurfaceImpactType[] _surfaceImpactTypes;
        [UnityEngine.SerializeField]
        [Telnovik.Utils.Table]
        private BulletImpactType[] _bulletImpactTypes;
        [UnityEngine.SerializeField]
        private ParticlesController _antidoteImpact;

        private void Awake()
        {
            PrepareAll();
        }

        public void PrepareAll()
        {
            foreach (var impact in _surfaceImpactTypes)
                impact.Impact.Stop();
            foreach (var impact in _bulletImpactTypes)
                impact.Impact.Stop();
            // The antidote effect may be left unassigned, so it is stopped only when it is set.
            if (_antidoteImpact != null)
                _antidoteImpact.Stop();
        }

        public void PlayAntidoteImpact()
        {
            _antidoteImpact.Play();
        }

        public void PlayBulletImpact(TracerColor tracerType)
        {
            // Uses the first entry whose tracer matches. If no entry matches, nothing plays.
            System.Array.Find(_bulletImpactTypes, impact => impact.TracerType == tracerType)?.Impact.Play();
        }

        public void PlaySurfaceImpact(HittableSurface.SurfaceType surfaceType, bool isSilent)
        {
            // Uses the first entry for the surface. If the surface has no entry, nothing happens.
            var impact = System.Array.Find(_surfaceImpactTypes, surface => surface.Type == surfaceType);
            if (impact == null)
                return;
            impact.Impact.Play();
            // Silent hits still show particles. Checking the length skips the lookup when the
            // array is empty, where index 0 would be out of range.
            if (!isSilent && impact.Sounds.Length > 0)
            {
                // The integer Random.Range leaves out its upper bound, so three sounds give an
                // index of 0, 1 or 2.
                var sound = impact.Sounds[Random.Range(0, impact.Sounds.Length)];
                _source.PlayOneShot(sound.AudioClip, sound.Volume);
            }
        }

        [System.Serializable]
        public class BulletImpactType
        {
            public TracerColor TracerType;
            public ParticlesController Impact;
        }

        [System.Serializable]
        public class SurfaceImpactType
        {
            public HittableSurface.SurfaceType Type;
            public Telnovik.Audio.AudioItem[] Sounds;
            public ParticlesController Impact;
        }
    }
}

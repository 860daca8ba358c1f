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
        }

        public void PrepareAll()
        {
        }

        public void PlayAntidoteImpact()
        {
        }

        public void PlayBulletImpact(TracerType tracerType)
        {
        }

        public void PlaySurfaceImpact(HittableSurface.SurfaceType surfaceType, bool flag)
        {
        }

        [System.Serializable]
        public class BulletImpactType
        {
            public TracerType TracerType;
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

/*
 * Gives each decal a random look: when the component wakes, it picks one material at random from a
 * serialized list and puts it on a serialized renderer. RandomizeMaterial can be called again
 * later to pick a new one.
 */
using UnityEngine;
namespace CombatMaster.Battle.Gameplay
{
    public class SmartTargetDecal : MonoBehaviour
    {
        /// <summary>
        /// Renderer whose material is replaced. It must be set in the inspector, because Awake uses
        /// it straight away.
        /// </summary>
        [SerializeField]
        private Renderer _renderer;
        /// <summary>
        /// Pool of candidate materials. It needs at least one entry: with an empty array,
        /// Random.Range(0, 0) returns 0 and indexing element 0 fails.
        /// </summary>
        [SerializeField]
        private Material[] _materials;
        private void Awake()
        {
            RandomizeMaterial();
        }
        /// <summary>
        /// This and every other PublicAction and PrivateAction method has an empty body, so calling
        /// them changes nothing.
        /// </summary>
        public void PublicAction01()
        {
        }
        public void PublicAction02()
        {
        }
        public void PublicAction03()
        {
        }
        public void PublicAction04()
        {
        }
        private void PrivateAction01()
        {
        }
        public void PublicAction05()
        {
        }
        public void PublicAction06()
        {
        }
        private void PrivateAction02()
        {
        }
        public void PublicAction07()
        {
        }
        private void PrivateAction03()
        {
        }
        private void PrivateAction04()
        {
        }
        private void PrivateAction05()
        {
        }
        public void PublicAction08()
        {
        }
        public void RandomizeMaterial()
        {
            // The int overload of Random.Range excludes its maximum, so with 3 materials the index
            // is 0, 1 or 2. Setting .material instead of .sharedMaterial gives this renderer its
            // own copy, so other decals keep their look.
            _renderer.material = _materials[Random.Range(0, _materials.Length)];
        }
        private void PrivateAction06()
        {
        }
        public void PublicAction09()
        {
        }
        private void PrivateAction07()
        {
        }
        private void PrivateAction08()
        {
        }
        private void PrivateAction09()
        {
        }
        private void PrivateAction10()
        {
        }
        private void PrivateAction11()
        {
        }
        private void PrivateAction12()
        {
        }
        public void PublicAction10()
        {
        }
        public void PublicAction11()
        {
        }
        public void PublicAction12()
        {
        }
        private void PrivateAction13()
        {
        }
        private void PrivateAction14()
        {
        }
        private void PrivateAction15()
        {
        }
        public void PublicAction13()
        {
        }
        public void PublicAction14()
        {
        }
        private void PrivateAction16()
        {
        }
        private void PrivateAction17()
        {
        }
        private void PrivateAction18()
        {
        }
    }
}

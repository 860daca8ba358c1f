/*
 * A Unity component that keeps inspector-assigned mesh data (a main MeshFilter, an array of
 * further MeshFilters, a speed and a loop flag) together with a frame index and a cancellation
 * source. It exposes Play and numbered RunAsync methods that return UniTask for callers to await.
 * Every one of these async methods, as written, returns an already-completed task.
 */
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace CombatMaster.Battle
{
    public class MeshAnimation : MonoBehaviour
    {
        private const float FrameDuration = 0.033333335f;

        /// <summary>
        /// Private but serialized, so Unity assigns it from the Inspector rather than from code.
        /// </summary>
        [SerializeField] private MeshFilter _mainMeshFilter;

        [SerializeField] private float _speed;

        [SerializeField] private bool _loop;

        /// <summary>
        /// Serialized like the main filter; Unity gives it an empty array, not null, when nothing
        /// is assigned in the Inspector.
        /// </summary>
        [SerializeField] private MeshFilter[] _meshFilters;

        private int _frameIndex;

        private CancellationTokenSource _cancellation;

        private void Step1()
        {
        }

        private void Step2()
        {
        }

        private void Step3()
        {
        }

        private void Step4()
        {
        }

        private void Step5()
        {
        }

        private void Step6()
        {
        }

        private void Step7()
        {
        }

        private void Step8()
        {
        }

        private void Step9()
        {
        }

        public UniTask RunAsync1()
        {
            // default(UniTask) is already completed, so an awaiting caller resumes at once without
            // waiting a frame.
            return default(UniTask);
        }

        private void Step10()
        {
        }

        private void Step11()
        {
        }

        private void Step12()
        {
        }

        public UniTask RunAsync2()
        {
            return default(UniTask);
        }

        public UniTask RunAsync3()
        {
            return default(UniTask);
        }

        private void Step13()
        {
        }

        public UniTask RunAsync4()
        {
            return default(UniTask);
        }

        private void Step14()
        {
        }

        private void Step15()
        {
        }

        private void Step16()
        {
        }

        public UniTask RunAsync5()
        {
            return default(UniTask);
        }

        /// <summary>
        /// Unity calls this each time the component or its GameObject becomes active, including
        /// after an earlier OnDisable.
        /// </summary>
        private void OnEnable()
        {
        }

        private void Step17()
        {
        }

        public UniTask RunAsync6()
        {
            return default(UniTask);
        }

        public UniTask RunAsync7()
        {
            return default(UniTask);
        }

        public UniTask RunAsync8()
        {
            return default(UniTask);
        }

        private void OnDisable()
        {
        }

        public UniTask RunAsync9()
        {
            return default(UniTask);
        }

        private void Step18()
        {
        }

        private void Step19()
        {
        }

        private void Step20()
        {
        }

        public UniTask RunAsync10()
        {
            return default(UniTask);
        }

        public UniTask Play()
        {
            // Like the RunAsync methods, this hands back a completed UniTask, so awaiting Play
            // returns immediately.
            return default(UniTask);
        }
    }
}

/*
 * Sets every direct child of this object to one active state, waits, then sets them all to a
 * second state, and can start this automatically a set delay after each enable. Play refuses to
 * overlap itself through a busy flag. Each run or enable takes a fresh cancellation source, and
 * disabling the object cancels both pending waits.
 */
using DG.Tweening;
using Cysharp.Threading.Tasks;
using System;
using System.Threading;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CombatMaster.View.DOTweenAnim
{
    public class TweenEnable : MonoBehaviour
    {
        [SerializeField] private bool _playOnEnable;
        [SerializeField] private float _onEnableDelay;
        [SerializeField] private bool _enabledOnStart;
        [SerializeField, Space(10)] private bool _enabledFrom;
        [SerializeField] private float _delay;
        [SerializeField] private bool _enabledTo;

        private CancellationTokenSource _cancellationTokenSource;
        CancellationTokenSource CancellationTokenSource
        {
            // Each read cancels and disposes the previous source before making a new one; outside
            // play mode it returns null, so Play falls back to CancellationToken.None.
            get
            {
                _cancellationTokenSource?.Cancel();
                _cancellationTokenSource?.Dispose();
                _cancellationTokenSource = null;
                
                if(!Application.isPlaying)
                    return null;

                _cancellationTokenSource = new CancellationTokenSource();
                return _cancellationTokenSource;
            }
        }

        private CancellationTokenSource _onEnableTokenSource;
        CancellationTokenSource OnEnableTokenSource
        {
            get
            {
                _onEnableTokenSource?.Cancel();
                _onEnableTokenSource?.Dispose();
                _onEnableTokenSource = null;
                _onEnableTokenSource = new CancellationTokenSource();
                return _onEnableTokenSource;
            }
        }
        private bool _isPlaying;

        private void OnEnable()
        {
            // Reading OnEnableTokenSource cancels any delayed start still pending from an earlier
            // enable.
            if (_playOnEnable)
                 PlayAfterDelay(OnEnableTokenSource.Token).Forget();

            async UniTask PlayAfterDelay(CancellationToken token)
            {
                await UniTask.Delay(TimeSpan.FromSeconds(_onEnableDelay), cancellationToken: token);
                await Play();
            }
        }

        private void OnDisable()
        {
            _cancellationTokenSource?.Cancel();
            _onEnableTokenSource?.Cancel();
        }
        /// <summary>
        ///     used in Editor Script
        /// </summary>
        public async UniTask Play()
        {
            // A call made during a run returns at once and is not queued.
            if (_isPlaying)
                return;

            _isPlaying = true;
            
            var token = CancellationTokenSource?.Token ?? CancellationToken.None;
            try
            {
                foreach (Transform child in transform) child.gameObject.SetActive(_enabledFrom);
                // A cancelled wait throws OperationCanceledException, which is swallowed, so the
                // children keep the _enabledFrom state.
                await UniTask.Delay(TimeSpan.FromSeconds(_delay), cancellationToken: token);
                foreach (Transform child in transform) child.gameObject.SetActive(_enabledTo);
            }
            catch (OperationCanceledException)
            {
            }

            // Cleared after both completion and cancellation, so a later Play can start.
            _isPlaying = false;
        }
    }
}

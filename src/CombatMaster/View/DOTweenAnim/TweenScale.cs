/*
 * Plays a two-stage scale pulse on this transform. It first grows from the scale captured in Awake
 * by a fixed offset, then shrinks back, using the durations, eases and delays inherited from
 * TweenBase.
 */
using Cysharp.Threading.Tasks;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace CombatMaster.View.DOTweenAnim
{
    public class TweenScale : TweenBase
    {
        [SerializeField] private Vector3 _offset;
        private Vector3 _initialSize;
        private Vector3 _scaledSize;
        private TweenerCore<Vector3, Vector3, VectorOptions> _largeTween;
        private TweenerCore<Vector3, Vector3, VectorOptions> _smallTween;

        protected override void Awake()
        {
            base.Awake();

            _initialSize = transform.localScale;
            // The offset is added, not multiplied: an initial scale of (1,1,1) with an offset of
            // (0.2,0.2,0) gives (1.2,1.2,1).
            _scaledSize = _initialSize + _offset;
        }

        protected override async UniTask PlaySequence()
        {
            // Killing any unfinished tweens first lets a replay restart from the current scale
            // instead of two tweens driving localScale at once.
            _largeTween?.Kill();
            _smallTween?.Kill();

            _largeTween = transform.DOScale(_scaledSize, _timeToOffset)
                .SetEase(_easeToOffset)
                .SetDelay(_delayToOffset);

            await _largeTween.ToUniTask();
            // Cleared once finished, so a later Kill through ?. skips a tween that has already
            // completed.
            _largeTween = null;

            _smallTween = transform.DOScale(_initialSize, _timeToBase)
                .SetEase(_easeToBase)
                .SetDelay(_delayToBase);

            await _smallTween.ToUniTask();
            _smallTween = null;
        }
    }
}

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

            _initialSize = rectTransform.localScale;
            _scaledSize = _initialSize + _offset;
        }

        protected override async UniTask KillTask()
        {
            _largeTween?.Kill();
            _smallTween?.Kill();

            _largeTween = rectTransform.DOScale(_scaledSize, _duration)
                .SetEase(_curveEase)
                .SetLoops(_timesLoop
                    , _loopCyrlceType)
                .SetUpdate(_ignorTime)
                .SetDelay(_delayTime);

            await _largeTween.ToUniTask();
            _largeTween = null;

            _smallTween = rectTransform.DOScale(_initialSize, _duration)
                .SetEase(_curveEase)
                .SetLoops(_timesLoop
                    , _loopCyrlceType)
                .SetUpdate(_ignorTime)
                .SetDelay(_delayTime);

            await _smallTween.ToUniTask();
            _smallTween = null;
        }
    }
}

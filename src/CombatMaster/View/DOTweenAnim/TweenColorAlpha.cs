/*
 * Fades a UI Graphic's alpha to the target alpha held in _offset, then back to the alpha it had
 * when the sequence started, awaiting each leg with the inherited time, ease and delay settings.
 */
using Cysharp.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace CombatMaster.View.DOTweenAnim
{
    public class TweenColorAlpha : TweenBase
    {
        [SerializeField] private Graphic _graphic;
        [SerializeField] private float _offset;

        protected override async UniTask PlaySequence()
        {
            // Read before the first fade, so the second fade restores the starting alpha rather
            // than the offset.
            var alpha = _graphic.color.a;
            await Fade(_offset, _timeToOffset, _easeToOffset, _delayToOffset);
            await Fade(alpha, _timeToBase, _easeToBase, _delayToBase);
        }

        private UniTask Fade(float alpha, float time, Ease ease, float delay) =>
            DOTween.To(() => _graphic.color.a, value => _graphic.color = new Color(_graphic.color.r, _graphic.color.g, _graphic.color.b, value), alpha, time)
                .SetEase(ease).SetDelay(delay).ToUniTask();
    }
}

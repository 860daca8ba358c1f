// Stand-in for DOTween (Demigiant; not the real library): the settings and control extensions on tweens, the
// sequence builders, and the shortcut tweens on Unity components.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.Ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.Delay = delay;
            return t;
        }

        /// <summary>Plays the tween `loops` times (-1: forever).</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.Loops = loops < 0 ? -1 : loops == 0 ? 1 : loops;
            t.LoopType = loopType;
            return t;
        }

        /// <summary>True: the tween moves by unscaled time, ignoring Time.timeScale.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.IgnoreTimeScale = isIndependentUpdate;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.Completed = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t) => s.Add(s.Duration, t);
        public static Sequence Join(this Sequence s, Tween t) => s.Add(s.LastTweenTime, t);
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s.Add(atPosition, t);
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s.Add(s.Duration, null, callback);

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.Duration += interval;
            return s;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween for good; with complete, first puts it on its end value (OnComplete fires).</summary>
        public static void Kill(this Tween t, bool complete = false) => t.Finish(complete);
    }

    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var tween = DOTween.To(() => target.localScale, value => target.localScale = value, endValue, duration);
            tween.Target = target;
            return tween;
        }
    }
}

// Stand-in for DOTween (Demigiant; not the real library): tweens with a delay and a linear or out-quad ease. Every
// tween steps once a frame on the stand-in engine's player loop, by Time.deltaTime, ends exactly on its end value and
// is killed.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc,
        InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce
    }

    public static class DOTween
    {
        internal static readonly List<Tween> Tweens = new();

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            new(getter, setter, endValue, duration, Mathf.LerpUnclamped);

        public static TweenerCore<Vector2, Vector2, VectorOptions> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration) =>
            new(getter, setter, endValue, duration, Vector2.LerpUnclamped);

        /// <summary>
        /// This overload is internal here, where DOTween's Vector3 To is public, so outside callers
        /// reach it only through shortcuts such as DOScale.
        /// </summary>
        internal static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) =>
            new(getter, setter, endValue, duration, Vector3.LerpUnclamped);
    }

    public abstract class Tween
    {
        internal object Target;
        internal Ease Ease = Ease.OutQuad;
        internal float Delay;
        internal float Duration;
        internal bool Active = true;
        // Raised once, when the tween completes or is killed (what an await waits for).
        internal event Action Ended;
        private bool _started;
        private float _elapsed;

        private protected Tween()
        {
            DOTween.Tweens.Add(this);
            Engine.AddAction(Tick);
        }

        private protected virtual void Begin() { }

        // Sets the tween at an eased position (0..1).
        private protected abstract void Apply(float eased);

        private bool Tick()
        {
            if (!Active) return false;
            if (Target is UnityEngine.Object target && !target)
            {
                Finish(false);
                return false;
            }
            _elapsed += Time.deltaTime;
            try { Goto(_elapsed); }
            catch (Exception e)
            {
                Debug.LogException(e);
                Finish(false);
            }
            return Active;
        }

        // Puts the tween at a time since its start (its delay included).
        private void Goto(float position)
        {
            if (!Active || position < Delay) return;
            if (!_started)
            {
                _started = true;
                Begin();
            }
            var t = Duration <= 0 ? 1f : Math.Min(1f, (position - Delay) / Duration);
            // Only Linear is applied as set. Every other ease, InSine or OutBounce alike, runs as
            // out-quad here, where DOTween computes each ease its own way. With t = 0.5 out-quad
            // gives 1 - 0.5 × 0.5 = 0.75.
            Apply(t <= 0f ? 0f : t >= 1f ? 1f : Ease == Ease.Linear ? t : 1f - (1f - t) * (1f - t));
            if (t >= 1f) Finish(false);
        }

        internal void Finish(bool complete)
        {
            if (complete && Active) Goto(Delay + Duration);
            if (!Active) return;
            Active = false;
            DOTween.Tweens.Remove(this);
            var ended = Ended;
            Ended = null;
            ended?.Invoke();
        }
    }

    public abstract class Tweener : Tween
    {
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public sealed class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        private readonly DOGetter<T1> _getter;
        private readonly DOSetter<T1> _setter;
        private readonly Func<T2, T2, float, T2> _lerp;
        private readonly T2 _end;
        private T2 _start;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, Func<T2, T2, float, T2> lerp)
        {
            _getter = getter;
            _setter = setter;
            _end = endValue;
            _lerp = lerp;
            Duration = duration;
        }

        private protected override void Begin() => _start = (T2)(object)_getter();

        private protected override void Apply(float t) => _setter((T1)(object)(t == 1f ? _end : t == 0f ? _start : _lerp(_start, _end, t)));
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
    public struct VectorOptions { }
}

// Stand-in for DOTween (Demigiant; not the real library): tweens, sequences and easing. Every tween steps once a
// frame on the stand-in engine's player loop, by Time.deltaTime (Time.unscaledDeltaTime after SetUpdate(true)),
// and ends exactly on its end value. A finished tween fires OnComplete and is killed.
using System;
using System.Collections.Generic;
using System.Linq;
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

    public enum LoopType { Restart, Yoyo, Incremental }

    public delegate void TweenCallback();

    public static class DOTween
    {
        internal static readonly List<Tween> Tweens = new();

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            new(getter, setter, endValue, duration, Mathf.LerpUnclamped);

        public static TweenerCore<Vector2, Vector2, VectorOptions> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration) =>
            new(getter, setter, endValue, duration, Vector2.LerpUnclamped);

        internal static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) =>
            new(getter, setter, endValue, duration, Vector3.LerpUnclamped);

        public static Sequence Sequence() => new();

        /// <summary>Kills the tweens of a target (a shortcut's Transform...); returns how many.</summary>
        public static int Kill(object target, bool complete = false) => Kill(Tweens.Where(t => Equals(t.Target, target)).ToArray(), complete);

        public static int KillAll(bool complete = false) => Kill(Tweens.ToArray(), complete);

        private static int Kill(Tween[] tweens, bool complete)
        {
            foreach (var tween in tweens) tween.Finish(complete);
            return tweens.Length;
        }
    }

    public abstract class Tween
    {
        private protected const float Epsilon = 1e-5f;
        internal object Target;
        internal Ease Ease;
        internal float Delay;
        internal float Duration;
        internal int Loops = 1;
        internal LoopType LoopType;
        internal bool IgnoreTimeScale;
        internal TweenCallback Completed;
        internal Sequence Parent;
        internal bool Active = true;
        /// <summary>Raised once, when the tween completes or is killed (what an await waits for).</summary>
        internal event Action Ended;
        private bool _started;
        private bool _complete;
        private float _elapsed;

        private protected Tween(Ease ease)
        {
            Ease = ease;
            DOTween.Tweens.Add(this);
            Engine.AddAction(Tick);
        }

        internal float FullDuration => Loops < 0 ? float.PositiveInfinity : Delay + Duration * Loops;

        private protected virtual void Begin() { }

        // Sets the tween at a loop and an eased position (0..1) in that loop.
        private protected abstract void Apply(int loop, float eased);

        private bool Tick()
        {
            if (!Active || Parent != null) return false;
            if (Target is UnityEngine.Object target && !target)
            {
                Finish(false);
                return false;
            }
            _elapsed += IgnoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            try { Goto(_elapsed); }
            catch (Exception e)
            {
                Debug.LogException(e);
                Finish(false);
            }
            return Active;
        }

        // Puts the tween at a time since its start (its delay included).
        internal void Goto(float position)
        {
            var done = position >= FullDuration - Epsilon;
            if (!Active || (position < Delay && !_started) || (done && _complete)) return;
            _complete = done;
            if (!_started)
            {
                _started = true;
                Begin();
            }
            var time = Math.Max(0f, position - Delay);
            int loop;
            float t;
            if (done) (loop, t) = (Math.Max(Loops - 1, 0), 1f);
            else if (Duration <= 0) (loop, t) = (0, 1f);
            else
            {
                loop = (int)(time / Duration);
                t = time / Duration - loop;
            }
            if (LoopType == LoopType.Yoyo && loop % 2 == 1) t = 1f - t;
            Apply(loop, Easing.Evaluate(Ease, t));
            if (!done) return;
            Completed?.Invoke();
            if (Parent == null) Finish(false);
            else End();
        }

        internal void Rewind()
        {
            if (_started) Goto(0f);
        }

        internal void Finish(bool complete)
        {
            if (complete && Active && Loops >= 0) Goto(FullDuration);
            if (!Active) return;
            Active = false;
            DOTween.Tweens.Remove(this);
            Killed();
            End();
        }

        private protected virtual void Killed() { }

        private void End()
        {
            var ended = Ended;
            Ended = null;
            ended?.Invoke();
        }
    }

    public abstract class Tweener : Tween
    {
        private protected Tweener() : base(Ease.OutQuad) { }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<(float time, Tween tween, TweenCallback callback)> _items = new();
        internal float LastTweenTime;
        private float _reach = -1f;
        private int _loop = -1;

        internal Sequence() : base(Ease.Linear) { }

        internal Sequence Add(float time, Tween tween, TweenCallback callback = null)
        {
            if (tween != null)
            {
                tween.Parent = this;
                if (tween.Loops < 0) tween.Loops = 1;
                DOTween.Tweens.Remove(tween);
                LastTweenTime = time;
            }
            Duration = Math.Max(Duration, time + (tween?.FullDuration ?? 0f));
            _items.Add((time, tween, callback));
            return this;
        }

        private protected override void Apply(int loop, float eased)
        {
            var position = eased * Duration;
            var reach = position + Epsilon; // time sums carry float error: a step landing just short still counts
            if (loop != _loop)
            {
                _loop = loop;
                _reach = LoopType == LoopType.Yoyo && loop % 2 == 1 ? float.MaxValue : -1f;
            }
            // Tweens not reached yet go back to their start, later ones first; the others take their place.
            for (var i = _items.Count - 1; i >= 0; i--)
                if (_items[i].tween != null && reach < _items[i].time) _items[i].tween.Rewind();
            foreach (var (time, tween, callback) in _items.ToArray())
            {
                if (tween != null && reach >= time) tween.Goto(Math.Max(0f, position - time));
                else if (callback != null && (_reach < reach ? time > _reach && time <= reach : time < _reach && time >= reach)) callback();
            }
            _reach = reach;
        }

        private protected override void Killed()
        {
            foreach (var (_, tween, _) in _items) tween?.Finish(false);
        }
    }

    internal static class Easing
    {
        private const double C1 = 1.70158, C2 = C1 * 1.525, C3 = C1 + 1;

        /// <summary>Eased position for t in 0..1; exactly 0 at 0 and 1 at 1.</summary>
        public static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            double x = t;
            return (float)(ease switch
            {
                Ease.Linear => x,
                Ease.InSine => 1 - Math.Cos(x * Math.PI / 2),
                Ease.OutSine => Math.Sin(x * Math.PI / 2),
                Ease.InOutSine => -(Math.Cos(Math.PI * x) - 1) / 2,
                Ease.InQuad => In(x, 2), Ease.OutQuad or Ease.Unset => Out(x, 2), Ease.InOutQuad => InOut(x, 2),
                Ease.InCubic => In(x, 3), Ease.OutCubic => Out(x, 3), Ease.InOutCubic => InOut(x, 3),
                Ease.InQuart => In(x, 4), Ease.OutQuart => Out(x, 4), Ease.InOutQuart => InOut(x, 4),
                Ease.InQuint => In(x, 5), Ease.OutQuint => Out(x, 5), Ease.InOutQuint => InOut(x, 5),
                Ease.InExpo => Math.Pow(2, 10 * x - 10),
                Ease.OutExpo => 1 - Math.Pow(2, -10 * x),
                Ease.InOutExpo => x < 0.5 ? Math.Pow(2, 20 * x - 10) / 2 : (2 - Math.Pow(2, -20 * x + 10)) / 2,
                Ease.InCirc => 1 - Math.Sqrt(1 - x * x),
                Ease.OutCirc => Math.Sqrt(1 - (x - 1) * (x - 1)),
                Ease.InOutCirc => x < 0.5 ? (1 - Math.Sqrt(1 - 4 * x * x)) / 2 : (Math.Sqrt(1 - Math.Pow(-2 * x + 2, 2)) + 1) / 2,
                Ease.InElastic => -Math.Pow(2, 10 * x - 10) * Math.Sin((10 * x - 10.75) * 2 * Math.PI / 3),
                Ease.OutElastic => Math.Pow(2, -10 * x) * Math.Sin((10 * x - 0.75) * 2 * Math.PI / 3) + 1,
                Ease.InOutElastic => x < 0.5
                    ? -Math.Pow(2, 20 * x - 10) * Math.Sin((20 * x - 11.125) * 2 * Math.PI / 4.5) / 2
                    : Math.Pow(2, -20 * x + 10) * Math.Sin((20 * x - 11.125) * 2 * Math.PI / 4.5) / 2 + 1,
                Ease.InBack => C3 * x * x * x - C1 * x * x,
                Ease.OutBack => 1 + C3 * Math.Pow(x - 1, 3) + C1 * Math.Pow(x - 1, 2),
                Ease.InOutBack => x < 0.5
                    ? Math.Pow(2 * x, 2) * ((C2 + 1) * 2 * x - C2) / 2
                    : (Math.Pow(2 * x - 2, 2) * ((C2 + 1) * (2 * x - 2) + C2) + 2) / 2,
                Ease.InBounce => 1 - OutBounce(1 - x),
                Ease.OutBounce => OutBounce(x),
                Ease.InOutBounce => x < 0.5 ? (1 - OutBounce(1 - 2 * x)) / 2 : (1 + OutBounce(2 * x - 1)) / 2,
                _ => x
            });
        }

        private static double In(double x, int power) => Math.Pow(x, power);
        private static double Out(double x, int power) => 1 - Math.Pow(1 - x, power);
        private static double InOut(double x, int power) => x < 0.5 ? Math.Pow(2, power - 1) * Math.Pow(x, power) : 1 - Math.Pow(-2 * x + 2, power) / 2;

        private static double OutBounce(double x)
        {
            const double n = 7.5625, d = 2.75;
            if (x < 1 / d) return n * x * x;
            if (x < 2 / d) return n * (x -= 1.5 / d) * x + 0.75;
            if (x < 2.5 / d) return n * (x -= 2.25 / d) * x + 0.9375;
            return n * (x -= 2.625 / d) * x + 0.984375;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>A tween of a value from where it is at its start to an end value (T1 and T2 are the same here).</summary>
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

        private protected override void Apply(int loop, float eased)
        {
            var t = LoopType == LoopType.Incremental ? loop + eased : eased;
            _setter((T1)(object)(t == 1f ? _end : t == 0f ? _start : _lerp(_start, _end, t)));
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
    public struct VectorOptions { }
}

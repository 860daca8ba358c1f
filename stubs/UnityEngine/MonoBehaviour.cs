// Stand-in for UnityEngine (Unity's engine, not rebuilt): MonoBehaviour, coroutines and their yield
// instructions, and Time, all stepped by the stand-in's player loop (Engine).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken;
        internal bool Started;
        private readonly List<Coroutine> _coroutines = new();
        private readonly Dictionary<string, Coroutine> _invokes = new();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            _coroutines.Add(coroutine);
            coroutine.Step(false);
            if (coroutine.Done) _coroutines.Remove(coroutine);
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (var coroutine in _coroutines) coroutine.Done = true;
            _coroutines.Clear();
        }

        // Called by the player loop after Update (endOfFrame false) and at the end of the frame (true).
        internal void StepCoroutines(bool endOfFrame)
        {
            foreach (var coroutine in _coroutines.ToArray())
            {
                if (!coroutine.Done) coroutine.Step(endOfFrame);
                if (coroutine.Done) _coroutines.Remove(coroutine);
            }
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly Stack<IEnumerator> _stack = new();
        private object _waitFor;
        private int _frame = -1;
        internal readonly IEnumerator Routine;
        internal bool Done;

        internal Coroutine(IEnumerator routine)
        {
            Routine = routine;
            _stack.Push(routine);
        }

        internal void Step(bool endOfFrame)
        {
            if (!Ready(endOfFrame)) return;
            while (_stack.Count > 0)
            {
                var top = _stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Done = true;
                    return;
                }
                if (!moved)
                {
                    _stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    _stack.Push(nested);
                    continue;
                }
                _waitFor = top.Current;
                _frame = Time.frameCount;
                if (_waitFor is WaitForSeconds seconds) seconds.Until = (seconds.Realtime ? Time.unscaledTime : Time.time) + seconds.Seconds;
                return;
            }
            Done = true;
        }

        private bool Ready(bool endOfFrame) => _waitFor switch
        {
            WaitForEndOfFrame => endOfFrame,
            _ when endOfFrame => false,
            WaitForSeconds seconds => (seconds.Realtime ? Time.unscaledTime : Time.time) >= seconds.Until - 1e-5f,
            Coroutine other => other.Done,
            CustomYieldInstruction custom => !custom.keepWaiting,
            AsyncOperation operation => operation.isDone,
            _ => Time.frameCount > _frame
        };
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;
        internal readonly bool Realtime;
        internal float Until;
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            unscaledTime += step;
            deltaTime = step * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = 0;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}

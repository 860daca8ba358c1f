// Stand-in for Cysharp UniTask (not the real library): the waits, run on the stand-in engine's player loop. Each
// wait is checked once per frame after Update (WaitForEndOfFrame: after LateUpdate); time is UnityEngine.Time,
// never the wall clock. A cancelled token is seen at the wait's next check and ends it with
// OperationCanceledException.
using System;
using System.Threading;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    public enum PlayerLoopTiming { Initialization, EarlyUpdate, FixedUpdate, PreUpdate, Update, PreLateUpdate, PostLateUpdate }

    public readonly partial struct UniTask
    {
        public static readonly UniTask CompletedTask = default;

        public static UniTask<T> FromResult<T>(T value) => new(value);

        public static UniTask Yield() => Yield(CancellationToken.None);

        public static UniTask Yield(CancellationToken cancellationToken)
        {
            var frame = Time.frameCount;
            return Wait(() => Time.frameCount > frame, cancellationToken);
        }

        public static UniTask NextFrame() => Yield(CancellationToken.None);

        public static UniTask DelayFrame(int delayFrameCount)
        {
            var frame = Time.frameCount + delayFrameCount;
            return Wait(() => Time.frameCount >= frame, CancellationToken.None);
        }

        public static UniTask Delay(TimeSpan delayTimeSpan, bool ignoreTimeScale = false,
            PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
        {
            Func<float> clock = ignoreTimeScale ? () => Time.unscaledTime : () => Time.time;
            var until = clock() + (float)delayTimeSpan.TotalSeconds;
            return Wait(() => clock() >= until - 1e-5f, cancellationToken, delayTiming >= PlayerLoopTiming.PreLateUpdate);
        }

        public static UniTask WaitUntil(Func<bool> predicate, PlayerLoopTiming timing = PlayerLoopTiming.Update,
            CancellationToken cancellationToken = default) => Wait(predicate, cancellationToken, timing >= PlayerLoopTiming.PreLateUpdate);

        public static UniTask WaitWhile(Func<bool> predicate, PlayerLoopTiming timing = PlayerLoopTiming.Update,
            CancellationToken cancellationToken = default) => Wait(() => !predicate(), cancellationToken, timing >= PlayerLoopTiming.PreLateUpdate);

        /// <summary>
        /// The coroutineRunner argument is ignored in this stub, which just checks once after
        /// LateUpdate on its own loop; UniTask instead starts a coroutine on that MonoBehaviour
        /// that yields WaitForEndOfFrame.
        /// </summary>
        public static UniTask WaitForEndOfFrame(MonoBehaviour coroutineRunner) => Wait(() => true, CancellationToken.None, late: true);

        public static void Post(Action action) => Engine.AddAction(() =>
        {
            action();
            return false;
        });

        public static UniTask WhenAll(params UniTask[] tasks)
        {
            if (tasks.Length == 0) return CompletedTask;
            var promise = new Promise();
            var left = tasks.Length;
            foreach (var task in tasks)
            {
                var awaiter = task.GetAwaiter();
                awaiter.OnCompleted(() =>
                {
                    try { awaiter.GetResult(); }
                    catch (Exception e)
                    {
                        promise.TrySetException(e);
                        return;
                    }
                    if (--left == 0) promise.TrySetResult();
                });
            }
            return new UniTask(promise);
        }

        public static UniTask<int> WhenAny(params UniTask[] tasks)
        {
            var promise = new Promise<int>();
            for (var i = 0; i < tasks.Length; i++)
            {
                var index = i;
                var awaiter = tasks[i].GetAwaiter();
                awaiter.OnCompleted(() =>
                {
                    try
                    {
                        awaiter.GetResult();
                        promise.TrySetResult(index);
                    }
                    catch (Exception e) { promise.TrySetException(e); }
                });
            }
            return new UniTask<int>(promise);
        }

        // Checks `done` on each pass of the player loop until it holds, the token is cancelled or it throws.
        private static UniTask Wait(Func<bool> done, CancellationToken cancellationToken, bool late = false)
        {
            if (cancellationToken.IsCancellationRequested) return new UniTask(Promise.Canceled(cancellationToken));
            var promise = new Promise();
            Engine.AddAction(() =>
            {
                if (cancellationToken.IsCancellationRequested) promise.TrySetCanceled(cancellationToken);
                else
                {
                    try
                    {
                        if (!done()) return true;
                    }
                    catch (Exception e)
                    {
                        promise.TrySetException(e);
                        return false;
                    }
                    promise.TrySetResult();
                }
                return false;
            }, late);
            return new UniTask(promise);
        }
    }
}

// Stand-in for Cysharp UniTask (not the real library): Forget, external cancellation, the destroy token of a
// GameObject, and awaiting Unity's AsyncOperation and DOTween tweens (UniTask's Unity and DOTween integration).
using System;
using System.Threading;
using DG.Tweening;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    public static class UniTaskExtensions
    {
        public static void Forget(this UniTask task)
        {
            var awaiter = task.GetAwaiter();
            awaiter.OnCompleted(() =>
            {
                try { awaiter.GetResult(); }
                catch (Exception e) { AsyncMethod.LogUnlessCanceled(e); }
            });
        }

        public static UniTask AttachExternalCancellation(this UniTask task, CancellationToken cancellationToken)
        {
            if (!cancellationToken.CanBeCanceled || task.Status != UniTaskStatus.Pending) return task;
            if (cancellationToken.IsCancellationRequested) return new UniTask(Promise.Canceled(cancellationToken));
            var promise = new Promise();
            var registration = cancellationToken.Register(() => promise.TrySetCanceled(cancellationToken));
            var awaiter = task.GetAwaiter();
            awaiter.OnCompleted(() =>
            {
                registration.Dispose();
                try
                {
                    awaiter.GetResult();
                    promise.TrySetResult();
                }
                catch (Exception e) { promise.TrySetException(e); }
            });
            return new UniTask(promise);
        }

        public static CancellationToken GetCancellationTokenOnDestroy(this MonoBehaviour monoBehaviour) =>
            monoBehaviour.gameObject.GetCancellationTokenOnDestroy();

        public static CancellationToken GetCancellationTokenOnDestroy(this GameObject gameObject)
        {
            if (!gameObject) return new CancellationToken(true);
            var trigger = gameObject.GetComponent<AsyncDestroyTrigger>() ?? gameObject.AddComponent<AsyncDestroyTrigger>();
            // A trigger on an inactive object has not woken up, so it will not get OnDestroy: watch the object instead.
            if (!trigger.IsAwake)
                Engine.AddAction(() =>
                {
                    if (trigger.IsAwake) return false;
                    if (trigger) return true;
                    trigger.Source.Cancel();
                    return false;
                });
            return trigger.Source.Token;
        }

        public static UniTask ToUniTask(this AsyncOperation asyncOperation)
        {
            if (asyncOperation.isDone) return UniTask.CompletedTask;
            var promise = new Promise();
            asyncOperation.completed += _ => promise.TrySetResult();
            return new UniTask(promise);
        }

        public static UniTask.Awaiter GetAwaiter(this AsyncOperation asyncOperation) => asyncOperation.ToUniTask().GetAwaiter();

        public static UniTask ToUniTask(this Tween tween)
        {
            if (tween == null || !tween.Active) return UniTask.CompletedTask;
            var promise = new Promise();
            tween.Ended += () => promise.TrySetResult();
            return new UniTask(promise);
        }

        public static UniTask.Awaiter GetAwaiter(this Tween tween) => tween.ToUniTask().GetAwaiter();
    }

    // Added to a GameObject for GetCancellationTokenOnDestroy, as UniTask does in Unity.
    internal sealed class AsyncDestroyTrigger : MonoBehaviour
    {
        internal readonly CancellationTokenSource Source = new();
        internal bool IsAwake;

        private void Awake() => IsAwake = true;
        private void OnDestroy() => Source.Cancel();
    }
}

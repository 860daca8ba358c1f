// Stand-in for Cysharp UniTask (not the real library): UniTask, UniTask<T> and UniTaskVoid as awaitables with
// their async method builders. Everything runs on the stand-in engine's single-threaded player loop: completing a
// task runs its continuations at once, on the caller of the completion (the main thread).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    public enum UniTaskStatus { Pending, Succeeded, Faulted, Canceled }

    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder))]
    public readonly partial struct UniTask
    {
        private readonly Promise _promise;

        internal UniTask(Promise promise) => _promise = promise;

        public UniTaskStatus Status => _promise?.Status ?? UniTaskStatus.Succeeded;

        public Awaiter GetAwaiter() => new(_promise);

        public readonly struct Awaiter : ICriticalNotifyCompletion, IMainThreadAwaiter
        {
            private readonly Promise _promise;

            internal Awaiter(Promise promise) => _promise = promise;

            public bool IsCompleted => _promise == null || _promise.Status != UniTaskStatus.Pending;
            public void GetResult() => _promise?.Rethrow();
            public void OnCompleted(Action continuation) => Promise.OnCompleted(_promise, continuation);
            public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);
        }
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder<>))]
    public readonly struct UniTask<T>
    {
        private readonly Promise<T> _promise;
        private readonly T _result;

        internal UniTask(T result)
        {
            _promise = null;
            _result = result;
        }

        internal UniTask(Promise<T> promise)
        {
            _promise = promise;
            _result = default;
        }

        public UniTaskStatus Status => _promise?.Status ?? UniTaskStatus.Succeeded;

        public Awaiter GetAwaiter() => new(this);

        public readonly struct Awaiter : ICriticalNotifyCompletion, IMainThreadAwaiter
        {
            private readonly UniTask<T> _task;

            internal Awaiter(UniTask<T> task) => _task = task;

            public bool IsCompleted => _task.Status != UniTaskStatus.Pending;
            public T GetResult() => _task._promise == null ? _task._result : _task._promise.GetResult();
            public void OnCompleted(Action continuation) => Promise.OnCompleted(_task._promise, continuation);
            public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);
        }
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskVoidMethodBuilder))]
    public readonly struct UniTaskVoid
    {
        public void Forget() { }
    }

    // The shared state of a pending task: set once, then runs the continuations registered before.
    internal class Promise
    {
        private List<Action> _continuations;
        private ExceptionDispatchInfo _error;

        public UniTaskStatus Status { get; private set; }

        public static Promise Canceled(CancellationToken token)
        {
            var promise = new Promise();
            promise.TrySetCanceled(token);
            return promise;
        }

        public bool TrySetResult() => Complete(UniTaskStatus.Succeeded, null);

        public bool TrySetCanceled(CancellationToken token) => TrySetException(new OperationCanceledException(token));

        public bool TrySetException(Exception exception) =>
            Complete(exception is OperationCanceledException ? UniTaskStatus.Canceled : UniTaskStatus.Faulted, ExceptionDispatchInfo.Capture(exception));

        public void Rethrow()
        {
            if (Status == UniTaskStatus.Pending) throw new InvalidOperationException("The UniTask has not completed yet: run the player loop (Engine.Frame) first.");
            _error?.Throw();
        }

        public static void OnCompleted(Promise promise, Action continuation)
        {
            if (promise == null || promise.Status != UniTaskStatus.Pending) continuation();
            else (promise._continuations ??= new List<Action>()).Add(continuation);
        }

        private bool Complete(UniTaskStatus status, ExceptionDispatchInfo error)
        {
            if (Status != UniTaskStatus.Pending) return false;
            Status = status;
            _error = error;
            var continuations = _continuations;
            _continuations = null;
            if (continuations != null)
                foreach (var continuation in continuations)
                {
                    try { continuation(); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            return true;
        }
    }

    internal sealed class Promise<T> : Promise
    {
        private T _result;

        public bool TrySetResult(T result)
        {
            if (Status != UniTaskStatus.Pending) return false;
            _result = result;
            return TrySetResult();
        }

        public T GetResult()
        {
            Rethrow();
            return _result;
        }
    }

    // Awaiters that complete on the main thread; any other awaiter (a System Task) is waited for (AsyncMethod.Await).
    internal interface IMainThreadAwaiter { }

    internal sealed class StateMachineBox<TStateMachine> where TStateMachine : IAsyncStateMachine
    {
        public TStateMachine StateMachine;
        public void MoveNext() => StateMachine.MoveNext();
    }

    internal static class AsyncMethod
    {
        private static readonly TimeSpan ForeignWaitLimit = TimeSpan.FromSeconds(10);

        // On the first await the state machine (with its builder, which already holds the promise) moves to the
        // heap; moveNext is a builder field, so it is set in the original before that copy is made.
        public static void Await<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine, ref Action moveNext)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine
        {
            if (moveNext == null)
            {
                var box = new StateMachineBox<TStateMachine>();
                moveNext = box.MoveNext;
                box.StateMachine = stateMachine;
            }
            if (awaiter is IMainThreadAwaiter)
            {
                awaiter.OnCompleted(moveNext);
                return;
            }
            // A System Task (Task.Run) works on another thread: wait for it here so frames stay repeatable, and
            // resume at once. One that takes longer than the limit resumes on the player loop once it is done.
            var done = new ManualResetEventSlim();
            awaiter.OnCompleted(done.Set);
            var resume = moveNext;
            // The main thread blocks here for up to ForeignWaitLimit, so no frame runs in the
            // meantime; UniTask instead lets the player loop go on and resumes when the Task's
            // awaiter calls back.
            if (done.Wait(ForeignWaitLimit)) resume();
            else
                Engine.AddAction(() =>
                {
                    if (!done.IsSet) return true;
                    resume();
                    return false;
                });
        }

        public static void LogUnlessCanceled(Exception exception)
        {
            if (exception is not OperationCanceledException) Debug.LogException(exception);
        }
    }

    public struct AsyncUniTaskMethodBuilder
    {
        private Promise _promise;
        private Action _moveNext;

        public static AsyncUniTaskMethodBuilder Create() => default;
        public UniTask Task => new(_promise);

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        public void SetResult() => _promise?.TrySetResult();
        public void SetException(Exception exception) => (_promise ??= new Promise()).TrySetException(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine
        {
            _promise ??= new Promise();
            AsyncMethod.Await(ref awaiter, ref stateMachine, ref _moveNext);
        }

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine =>
            AwaitOnCompleted(ref awaiter, ref stateMachine);
    }

    public struct AsyncUniTaskMethodBuilder<T>
    {
        private Promise<T> _promise;
        private Action _moveNext;
        private T _result;

        public static AsyncUniTaskMethodBuilder<T> Create() => default;
        public UniTask<T> Task => _promise != null ? new UniTask<T>(_promise) : new UniTask<T>(_result);

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }

        public void SetResult(T result)
        {
            if (_promise == null) _result = result;
            else _promise.TrySetResult(result);
        }

        public void SetException(Exception exception) => (_promise ??= new Promise<T>()).TrySetException(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine
        {
            _promise ??= new Promise<T>();
            AsyncMethod.Await(ref awaiter, ref stateMachine, ref _moveNext);
        }

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine =>
            AwaitOnCompleted(ref awaiter, ref stateMachine);
    }

    public struct AsyncUniTaskVoidMethodBuilder
    {
        private Action _moveNext;

        public static AsyncUniTaskVoidMethodBuilder Create() => default;
        public UniTaskVoid Task => default;

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        public void SetResult() { }
        public void SetException(Exception exception) => AsyncMethod.LogUnlessCanceled(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine =>
            AsyncMethod.Await(ref awaiter, ref stateMachine, ref _moveNext);

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine =>
            AwaitOnCompleted(ref awaiter, ref stateMachine);
    }
}

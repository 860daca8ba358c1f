/*
 * Runs a timed two-phase cycle that moves a component to an offset state and back to its base
 * state, optionally looping and optionally starting whenever the component is enabled. Play runs
 * PlaySequence, which calls MoveToOffset then MoveToBase; each phase waits, updates IsAtOffset,
 * raises its event and calls a virtual hook. Stop, disabling, SetOffset and SetBase all cancel the
 * current run through a shared cancellation source, and Play absorbs that cancellation quietly.
 */
using System;
using System.Threading;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

namespace CombatMaster.View.DOTweenAnim
{
	public class TweenBase : MonoBehaviour
	{
		[SerializeField]
		[FormerlySerializedAs("_onEnableDelayStart")]
		protected float _delayToOffset;

		[SerializeField]
		protected float _timeToOffset;

		[SerializeField]
		protected Ease _easeToOffset;

		[SerializeField]
		protected float _delayToBase;

		[SerializeField]
		protected float _timeToBase;

		[SerializeField]
		protected Ease _easeToBase;

		[SerializeField]
		protected bool _loop;

		[SerializeField]
		protected bool _onEnable;

		private CancellationToken ct;

		private CancellationTokenSource linkedCts;

		protected CancellationTokenSource localCts;

		private bool playing;

		private bool wasDisabled;

		private int playCount;

		public Action ToOffsetEvent;

		public Action ToBaseEvent;

		private bool initialized;

		private void OnEnable()
		{
			OnEnabledInternal();
		}

		public bool IsRunning()
		{
			return playing;
		}

		private bool CanPlay()
		{
			// Awake must have run, the component must be active and enabled, and no run may be in
			// progress, so a second Play during a run is ignored rather than queued.
			return initialized && isActiveAndEnabled && !playing;
		}

		private bool CanPlayToBase()
		{
			return false;
		}

		public async UniTaskVoid Play(float timeOut = 0f, Action onSuccess = null)
		{
			if (!CanPlay())
				return;
			// Replaces any earlier source, so this run's waits listen to a fresh token linked with
			// the object's destroy token.
			ResetCancellation();
			SetRunning(true);
			try
			{
				if (timeOut > 0f)
					await UniTask.Delay(TimeSpan.FromSeconds(timeOut), cancellationToken: ct);
				do
					await PlaySequence();
				while (CanLoop());
				// Reached only when no awaited wait was cancelled; a cancel during a wait goes
				// straight to finally.
				playCount++;
				onSuccess?.Invoke();
			}
			catch (OperationCanceledException)
			{
			}
			finally
			{
				// Cleared in finally so that a cancelled run still lets the next Play start.
				SetRunning(false);
			}
		}

		protected virtual async UniTask PlaySequence()
		{
			await MoveToOffset();
			await MoveToBase();
		}

		protected virtual UniTaskVoid RunLoop()
		{
			return default(UniTaskVoid);
		}

		protected virtual async UniTask MoveToOffset()
		{
			// Delay and phase time form one wait: 0.2 s plus 0.5 s gives 0.7 s before the state
			// flips.
			await UniTask.Delay(TimeSpan.FromSeconds(_delayToOffset + _timeToOffset), cancellationToken: ct);
			ApplyOffset();
			ToOffsetEvent?.Invoke();
			OnToOffsetComplete();
		}

		protected virtual UniTaskVoid MoveToOffsetAndForget()
		{
			return default(UniTaskVoid);
		}

		protected virtual async UniTask MoveToBase()
		{
			await UniTask.Delay(TimeSpan.FromSeconds(_delayToBase + _timeToBase), cancellationToken: ct);
			ApplyBase();
			ToBaseEvent?.Invoke();
			OnToBaseComplete();
		}

		private void ResetCancellation()
		{
			DisposeCancellation();
			localCts = new CancellationTokenSource();
			linkedCts = CancellationTokenSource.CreateLinkedTokenSource(localCts.Token, this.GetCancellationTokenOnDestroy());
			ct = linkedCts.Token;
		}

		private bool CanLoop()
		{
			return _loop && !ct.IsCancellationRequested;
		}

		protected virtual UniTaskVoid WaitAndPlay()
		{
			return default(UniTaskVoid);
		}

		private void DisposeCancellation()
		{
			// Cancels before disposing so that pending waits on the linked token throw and unwind
			// Play; setting both fields to null makes a repeat call do nothing.
			localCts?.Cancel();
			localCts?.Dispose();
			linkedCts?.Dispose();
			localCts = linkedCts = null;
		}

		private void OnEnabledInternal()
		{
			if (_onEnable)
				Play().Forget();
		}

		private void OnDisable()
		{
			CancelPlaying();
		}

		private void CancelPlaying()
		{
			DisposeCancellation();
		}

		protected virtual UniTask MoveToBaseFromOffset()
		{
			return default(UniTask);
		}

		public bool IsAtOffset { get; private set; }

		private bool IsInterrupted()
		{
			return false;
		}

		public void SetOffset()
		{
			// Stops the running sequence first so that a pending phase cannot overwrite the state
			// set here.
			CancelPlaying();
			ApplyOffset();
		}

		private void ApplyOffset()
		{
			IsAtOffset = true;
		}

		public void SetBase()
		{
			CancelPlaying();
			ApplyBase();
		}

		private void ApplyBase()
		{
			IsAtOffset = false;
		}

		public void Restart()
		{
			SetBase();
			Play().Forget();
		}

		protected virtual void SaveBaseState()
		{
		}

		protected virtual void Awake()
		{
			// Sets initialized only after the base state is saved, so a Play that comes before
			// Awake is ignored.
			SaveBaseState();
			initialized = true;
		}

		private void Update()
		{
		}

		public void InvokePlay()
		{
			Play().Forget();
		}

		private void PlayInternal()
		{
		}

		protected virtual UniTaskVoid PlayToBase()
		{
			return default(UniTaskVoid);
		}

		public void Stop()
		{
			CancelPlaying();
		}

		protected virtual void OnToOffsetComplete()
		{
		}

		protected virtual void OnToBaseComplete()
		{
		}

		private void SetRunning(bool value)
		{
			playing = value;
		}

		private void SetInterrupted(bool value)
		{
		}

		public static class FieldNames
		{
			public static string DelayToOffset
			{
				get
				{
					return null;
				}
			}

			public static string TimeToOffset
			{
				get
				{
					return null;
				}
			}

			public static string EaseToOffset
			{
				get
				{
					return null;
				}
			}

			public static string DelayToBase
			{
				get
				{
					return null;
				}
			}

			public static string TimeToBase
			{
				get
				{
					return null;
				}
			}

			public static string EaseToBase
			{
				get
				{
					return null;
				}
			}

			public static string Loop
			{
				get
				{
					return null;
				}
			}

			public static string OnEnable
			{
				get
				{
					return null;
				}
			}
		}
	}
}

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
		}

		public bool IsRunning()
		{
			return false;
		}

		private bool CanPlay()
		{
			return false;
		}

		private bool CanPlayToBase()
		{
			return false;
		}

		public UniTaskVoid Play(float timeOut = 0f, Action onSuccess = null)
		{
			return default(UniTaskVoid);
		}

		protected virtual UniTask PlaySequence()
		{
			return default(UniTask);
		}

		protected virtual UniTaskVoid RunLoop()
		{
			return default(UniTaskVoid);
		}

		protected virtual UniTask MoveToOffset()
		{
			return default(UniTask);
		}

		protected virtual UniTaskVoid MoveToOffsetAndForget()
		{
			return default(UniTaskVoid);
		}

		protected virtual UniTask MoveToBase()
		{
			return default(UniTask);
		}

		private void ResetCancellation()
		{
		}

		private bool CanLoop()
		{
			return false;
		}

		protected virtual UniTaskVoid WaitAndPlay()
		{
			return default(UniTaskVoid);
		}

		private void DisposeCancellation()
		{
		}

		private void OnEnabledInternal()
		{
		}

		private void OnDisable()
		{
		}

		private void CancelPlaying()
		{
		}

		protected virtual UniTask MoveToBaseFromOffset()
		{
			return default(UniTask);
		}

		public bool IsAtOffset
		{
			get
			{
				return false;
			}
			private set
			{
			}
		}

		private bool IsInterrupted()
		{
			return false;
		}

		public void SetOffset()
		{
		}

		private void ApplyOffset()
		{
		}

		public void SetBase()
		{
		}

		private void ApplyBase()
		{
		}

		public void Restart()
		{
		}

		protected virtual void SaveBaseState()
		{
		}

		protected virtual void Awake()
		{
		}

		private void Update()
		{
		}

		public void InvokePlay()
		{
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
		}

		protected virtual void OnToOffsetComplete()
		{
		}

		protected virtual void OnToBaseComplete()
		{
		}

		private void SetRunning(bool value)
		{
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

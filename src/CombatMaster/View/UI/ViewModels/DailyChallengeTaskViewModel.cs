/*
 * Exposes one daily challenge task to UI bindings. Setup caches the challenge data, the task's
 * index and its current entry, plus a claim callback; the bindable properties then derive
 * progress, counts, reward and description from that cached entry. Setup is the only method here
 * that assigns these fields, so the bindings and ClaimReward depend on it having run first.
 * ClaimReward claims through the data, grants the reward, re-reads the entry and notifies
 * listeners and the callback.
 */
using CombatMaster.Client.Profile.Store;
using CombatMaster.GDI.Loot;
using Telnovik.Binding;
using System;
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using UnityEngine;

namespace CombatMaster.View.UI.ViewModels
{
    public class DailyChallengeTaskViewModel : APropertyBindableBehaviour
    {
        private enum TaskProgressState
        {
            InProgress = 0,
            Completed = 1,
            Claimed = 2
        }

        private DailyChallengesData _data;
        private int _taskIndex;
        private DailyChallengeTaskData _task;
        private Action _onClaimed;

		[Bindable]
		private TaskProgressState ProgressState
		{
			get
			{
				return GetProgressState();
			}
		}

		private LootItem GetRewardItem()
		{
			return default;
		}

		public void Initialize(DailyChallengesData data, int taskIndex, Action onClaimed)
		{
		}

		public void Bind(DailyChallengesData data, int taskIndex, Action onClaimed)
		{
		}

		private LootItem GetClaimReward()
		{
			return default;
		}

		private bool GetIsClaimed()
		{
			return false;
		}

		private bool GetIsClaimedState()
		{
			return false;
		}

		[Bindable]
		private int TargetValue
		{
			get
			{
				return _task.TargetValue;
			}
		}

		[Callable]
		private void ClaimReward()
		{
			// A failed claim returns before anything is granted or any notification fires.
			if (!_data.Claim(_taskIndex))
				return;
			Player.Grant(Reward);
			// Re-reads the entry after claiming so the cached copy and the bindings raised next
			// show the post-claim state.
			_task = _data.Tasks[_taskIndex];
			OnPropertyChanged();
			_onClaimed?.Invoke();
		}

		private bool GetIsComplete()
		{
			return false;
		}

		[Bindable]
		private bool IsComplete
		{
			get
			{
				return _task.IsCompleted;
			}
		}

		private float GetProgressPercent()
		{
			return 0f;
		}

		public void Refresh(DailyChallengesData data, int taskIndex, Action onClaimed)
		{
		}

		[Bindable]
		private float ProgressPercent
		{
			get
			{
				// The float cast avoids integer division; counter 3 of target 5 gives 0.6, and
				// counter 7 of 5 clamps to 1.
				return Mathf.Clamp01((float)_task.CounterValue / _task.TargetValue);
			}
		}

		[Bindable]
		private LootItem Reward
		{
			get
			{
				var info = GameBins.Entities.DailyTasksInfo;
				// Picks by the entry's own Index, not _taskIndex; only 0 to 2 are valid, anything
				// else throws on the array access.
				return new[] { info.Task1Reward, info.Task2Reward, info.Task3Reward }[_task.Index];
			}
		}

		private string GetDescription()
		{
			return null;
		}

		private int GetCurrentValue()
		{
			return 0;
		}

		public void UpdateData(DailyChallengesData data, int taskIndex, Action onClaimed)
		{
		}

		[Bindable]
		private int CurrentValue
		{
			get
			{
				// Caps the shown count at the target, so counter 7 of target 5 displays 5.
				return Math.Min(_task.CounterValue, _task.TargetValue);
			}
		}

		private bool CheckCanClaim()
		{
			return false;
		}

		private int GetTargetValue()
		{
			return 0;
		}

		private LootItem GetTaskReward()
		{
			return default;
		}

		private bool CheckIsActive()
		{
			return false;
		}

		private string GetDescriptionText()
		{
			return null;
		}

		private float GetProgressValue()
		{
			return 0f;
		}

		private LootItem GetDisplayReward()
		{
			return default;
		}

		[Bindable]
		private bool IsLocked
		{
			get
			{
				return false;
			}
		}

		[Bindable]
		private string Description
		{
			get
			{
				// Finds the constant field of BattleHighlight whose value matches the task's
				// highlight and uses its name; with no match the name is null and target 3 yields
				// just " x3".
				return typeof(BattleHighlight).GetFields().FirstOrDefault(constant => constant.IsLiteral && new BattleHighlight((long)constant.GetValue(null)).Equals(_task.Highlight))?.Name + " x" + _task.TargetValue;
			}
		}

		public void Configure(DailyChallengesData data, int taskIndex, Action onClaimed)
		{
		}

		private bool CheckIsLocked()
		{
			return false;
		}

		public void Setup(DailyChallengesData data, int taskIndex, Action onClaimed)
		{
			_data = data;
			_taskIndex = taskIndex;
			_task = data.Tasks[taskIndex];
			_onClaimed = onClaimed;
			// Raised after all fields are set so views reread values for the new task.
			OnPropertyChanged();
		}

		private float GetProgressFraction()
		{
			return 0f;
		}

		private TaskProgressState GetProgressState()
		{
			// Claimed is checked first, so a task both completed and claimed reports Claimed.
			return _task.IsClaimed ? TaskProgressState.Claimed : _task.IsCompleted ? TaskProgressState.Completed : TaskProgressState.InProgress;
		}

		[Bindable]
		private bool IsClaimed
		{
			get
			{
				return _task.IsClaimed;
			}
		}

		private void HandleClaim()
		{
		}
	}
}

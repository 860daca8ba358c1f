using CombatMaster.Client.Profile.Store;
using CombatMaster.GDI.Loot;
using Telnovik.Binding;
using System;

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
				return default(TaskProgressState);
			}
		}

		private LootItem GetRewardItem()
		{
			return null;
		}

		public void Initialize(DailyChallengesData data, int taskIndex, Action onClaimed)
		{
		}

		public void Bind(DailyChallengesData data, int taskIndex, Action onClaimed)
		{
		}

		private LootItem GetClaimReward()
		{
			return null;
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
				return 0;
			}
		}

		[Callable]
		private void ClaimReward()
		{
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
				return false;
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
				return 0f;
			}
		}

		[Bindable]
		private LootItem Reward
		{
			get
			{
				return null;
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
				return 0;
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
			return null;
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
			return null;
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
				return null;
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
		}

		private float GetProgressFraction()
		{
			return 0f;
		}

		private TaskProgressState GetProgressState()
		{
			return default(TaskProgressState);
		}

		[Bindable]
		private bool IsClaimed
		{
			get
			{
				return false;
			}
		}

		private void HandleClaim()
		{
		}
	}
}

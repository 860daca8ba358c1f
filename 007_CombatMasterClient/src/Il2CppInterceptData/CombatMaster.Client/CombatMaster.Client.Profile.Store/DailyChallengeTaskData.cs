using System;
using CombatMaster.GDI;
using Newtonsoft.Json;

namespace CombatMaster.Client.Profile.Store
{
	[Serializable]
	public struct DailyChallengeTaskData
	{
		public bool IsClaimed
		{
			get
			{
				return false;
			}
			internal set
			{
			}
		}

		public bool IsCompleted
		{
			get
			{
				return default(bool);
			}
		}

		[JsonProperty]
		public byte Index;

		[JsonProperty]
		public BattleHighlight Highlight;

		[JsonProperty]
		public int TargetValue;

		[JsonProperty]
		public int CounterValue;

		[JsonProperty]
		private bool _isClaimed;

		public override int GetHashCode()
		{
			return default(int);
		}

		public override bool Equals(object obj)
		{
			return default(bool);
		}
	}
}

/*
 * Holds one daily challenge task's progress as a JSON-serializable value, deriving completion from
 * counter and target, with claiming settable only inside the assembly.
 */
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
				return _isClaimed;
			}
			internal set
			{
				_isClaimed = value;
			}
		}

		public bool IsCompleted
		{
			get
			{
				// Derived rather than stored: counter 5 against target 5 is complete, and any
				// target of zero or less is complete at once.
				return CounterValue >= TargetValue;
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
			return HashCode.Combine(Index, Highlight, TargetValue, CounterValue, _isClaimed);
		}

		public override bool Equals(object obj)
		{
			return obj is DailyChallengeTaskData other && Index == other.Index && Highlight.Equals(other.Highlight) && TargetValue == other.TargetValue
			       && CounterValue == other.CounterValue && _isClaimed == other._isClaimed;
		}
	}
}

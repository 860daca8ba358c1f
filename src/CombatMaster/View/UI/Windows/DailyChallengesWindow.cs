/*
 * Window that, on show, displays an optional serialized daily challenges tab; hiding does nothing.
 */
using Telnovik.UI;
using UnityEngine;

namespace CombatMaster.View.UI.Windows
{
	public class DailyChallengesWindow : SimpleOpenUIWindow<DailyChallengesWindow>
	{
		[SerializeField]
		private AAReportDailyChallengesTab _aarDailyChallengesTabTab;

		protected override void Show(bool fromHistory)
		{
			// Unity's bool conversion skips a tab that is unassigned or destroyed.
			if (_aarDailyChallengesTabTab)
				_aarDailyChallengesTabTab.Show();
		}

		protected override void Hide(bool toHistory)
		{
		}

		public override GameObject ExclusiveGameObject => null;
	}
}

using Telnovik.UI;
using UnityEngine;

namespace CombatMaster.View.UI.Windows
{
	public class DailyChallengesWindow : SimpleOpenUIWindow<DailyChallengesWindow>
	{
		[SerializeField]
		private AAReportDailyChallengesTab _aarDailyChallengesTabTab;

		protected override void Show(bool immediate)
		{
			if (_aarDailyChallengesTabTab)
				_aarDailyChallengesTabTab.Show();
		}

		protected override void Hide(bool immediate)
		{
		}

		public override GameObject ExclusiveGameObject => null;
	}
}

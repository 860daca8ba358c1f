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
		}

		protected override void Hide(bool immediate)
		{
		}

		public override GameObject 㐙㐙㐙㐚㐙㐚㐙㐚㐙㐙㐙㐚㐚㐚㐚㐚㐙㐙㐙㐚㐙㐙㐙㐙㐙㐚㐙㐚㐚㐙㐙㐚㐚㐙㐙㐚㐚㐙㐙㐚㐚㐚㐙㐙㐚㐙㐚 => null;
	}
}

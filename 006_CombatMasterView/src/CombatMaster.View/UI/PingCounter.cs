using Telnovik.Binding;

namespace CombatMaster.View.UI
{
	public class PingCounter : APropertyBindableBehaviour
	{
		[Bindable]
		private int PacketsLoss
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		[Bindable]
		private int Ping
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		private int cachedPing;

		private int cachedPacketsLoss;

		private int pendingPing;

		private int pendingPacketsLoss;
	}
}

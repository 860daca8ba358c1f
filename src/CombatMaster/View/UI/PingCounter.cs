/*
 * Each frame, copies the Bolt server's ping and packet loss into two bindable ints and refreshes
 * the bindings; without a server, both are zero.
 */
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
				return cachedPacketsLoss;
			}
			set
			{
				pendingPacketsLoss = value;
				cachedPacketsLoss = value;
			}
		}

		[Bindable]
		private int Ping
		{
			get
			{
				return cachedPing;
			}
			set
			{
				pendingPing = value;
				cachedPing = value;
			}
		}

		private int cachedPing;

		private int cachedPacketsLoss;

		private int pendingPing;

		private int pendingPacketsLoss;

		private void Update()
		{
			var server = Photon.Bolt.BoltNetwork.Server;
			// The cast truncates, so a PingNetwork of 0.0456 gives 45.
			Ping = server != null ? (int)(server.PingNetwork * 1000f) : 0;
			PacketsLoss = server != null ? (int)(server.PacketLoss * 100f) : 0;
			// Runs after both setters, so the refresh reads this frame's values.
			RefreshAll();
		}
	}
}

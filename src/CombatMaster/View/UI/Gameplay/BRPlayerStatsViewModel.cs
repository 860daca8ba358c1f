/*
 * Binds a player's name and kill count for display; Setup stores the player and refreshes every
 * binding, giving null and 0 while no player is set.
 */
using CombatMaster.Battle.GameSession;
using Telnovik.Binding;

namespace CombatMaster.View.UI.Gameplay
{
	public class BRPlayerStatsViewModel : APropertyBindableBehaviour
	{
		private PlayerBaseInfo _player;

		[Bindable]
		private string Nickname => _player?.Name;

		[Bindable]
		private int Kills => _player?.Kills ?? 0;

		public void Setup(PlayerBaseInfo player)
		{
			_player = player;
			RefreshAll();
		}
	}
}

using CombatMaster.Battle.GameSession;
using Telnovik.Binding;

namespace CombatMaster.View.UI.Gameplay
{
	/// <summary>A player's name and kills, as the gulag shows the players of a duel (none: no player).</summary>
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

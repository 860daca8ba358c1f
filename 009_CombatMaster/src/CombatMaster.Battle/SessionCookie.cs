using CombatMaster.GDI;
using GDI;
using Newtonsoft.Json;
using Player;

namespace CombatMaster.Battle
{
	[JsonObject(MemberSerialization.Fields)]
	public struct SessionCookie
	{
		private uint _matchRawId;

		private CrossPlatformInputManager.SupportedPlatforms _platform;

		private MatchLeagueManager.MatchLeague _matchLeague;

		private bool _isCustomGame;

		public EntityType MatchId { get; set; }

		public CrossPlatformInputManager.SupportedPlatforms Platform
		{
			get { return _platform; }
			set { _platform = value; }
		}

		public MatchLeagueManager.MatchLeague MatchLeague
		{
			get { return _matchLeague; }
			set { _matchLeague = value; }
		}

		public bool IsCustomGame
		{
			get { return _isCustomGame; }
			set { _isCustomGame = value; }
		}
	}
}

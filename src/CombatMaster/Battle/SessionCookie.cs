/*
 * Holds a match's raw identifier, platform, league and custom-game flag as a struct that Json.NET
 * reads and writes through its private fields.
 */
using CombatMaster.GDI;
using Newtonsoft.Json;

namespace CombatMaster.Battle
{
	/// <summary>
	/// Serializing fields rather than properties makes the JSON keys the underscore field names, so
	/// renaming a field changes the format.
	/// </summary>
	[JsonObject(MemberSerialization.Fields)]
	public struct SessionCookie
	{
		private uint _matchRawId;

		private MatchPlatform _platform;

		private MatchLeagueType _matchLeague;

		private bool _isCustomGame;

		/// <summary>
		/// MatchId is stored as a plain uint, so reading and writing it relies on conversions
		/// between EntityType and uint.
		/// </summary>
		public EntityType MatchId { get => _matchRawId; set => _matchRawId = value; }

		public MatchPlatform Platform
		{
			get { return _platform; }
			set { _platform = value; }
		}

		public MatchLeagueType MatchLeague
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

/// <summary>
/// Plain values for game modes, numbered 0 to 8 from Debug, with LobbyRange set to 255; the numbers
/// differ from GameMode's flags.
/// </summary>
public enum GameModes
{
	Debug,
	TeamDeathMatch,
	Workout,
	CombatMaster,
	DeathMatch,
	BattleRoyale,
	ArmsRace,
	SearchAndDestroy,
	DemonSlayer,
	LobbyRange = 255
}

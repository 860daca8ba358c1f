/*
 * Bit flags for game modes, which can be combined with bitwise OR; Nothing (0) means no mode is
 * set.
 */
using System;

[Flags]
public enum GameMode
{
	Nothing = 0,
	TeamDeathMatch = 1,
	/// <summary>
	/// Each value is its own power of two, so TeamDeathMatch | DeathMatch gives 9.
	/// </summary>
	CombatMaster = 4,
	DeathMatch = 8,
	ArmsRace = 32,
	SearchAndDestroy = 64,
	DemonSlayer = 128
}

/*
 * Holds multiplayer alias IDs for arena and battle royale modes in a Unity asset.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace CombatMaster;

public class MultiplayerSettings : ScriptableObject
{
	/// <summary>
	/// Assets saved under the older "AliasId" field name still load into this field.
	/// </summary>
	[FormerlySerializedAs("AliasId")]
	public string ArenaAliasId;

	public string BattleRoyaleAliasId;

	private static MultiplayerSettings _instance;

	public static MultiplayerSettings Instance => null;
}

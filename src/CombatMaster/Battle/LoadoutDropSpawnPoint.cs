/*
 * Marks a spawn point as a loadout drop location; it adds nothing beyond SpawnPoint's behaviour.
 */
using Il2CppDummyDll;
using UnityEngine;

namespace CombatMaster.Battle
{
	[Token(Token = "0x200007B")]
	public class LoadoutDropSpawnPoint : SpawnPoint
	{
		[Token(Token = "0x6000720")]
		[Address(RVA = "0x779580", Offset = "0x778980", VA = "0x180779580")]
		public LoadoutDropSpawnPoint()
		{
		}
	}
}

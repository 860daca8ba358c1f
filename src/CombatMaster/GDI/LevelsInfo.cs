/*
 * Holds, as a Unity ScriptableObject asset, the experience thresholds of player levels together
 * with per-level icon and color data set in the editor. The threshold list is cumulative and read
 * in ascending order. GetLevelByXp walks it from the start to turn an experience total into a
 * level, and GetXpOfLevel indexes it the other way to give the total a level needs. Both read only
 * the serialized list, so the asset's table must be filled before their results mean anything;
 * with an empty list the level is 1 and the experience 0.
 */
using System;
using System.Collections.Generic;
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI
{
	/// <summary>
	/// CreateAssetMenu puts this type under CombatMaster/GDI in the editor's Create menu, so its
	/// data lives in an asset file named LevelsInfo by default.
	/// </summary>
	[Serializable]
	[CreateAssetMenu(fileName = "LevelsInfo", menuName = "CombatMaster/GDI/LevelsInfo")]
	public class LevelsInfo : GdiScriptable
	{
		/// <summary>
		/// Caps the level GetLevelByXp can return, which also keeps its result within a byte.
		/// </summary>
		public const byte MaxLevel = 100;

		public const byte MaxLevelContent = 55;

		/// <summary>
		/// Must be in ascending order, because GetLevelByXp stops at the first entry above the
		/// given experience, so an entry out of order hides every level after it.
		/// </summary>
		[SerializeField]
		private List<uint> _xpOfLevel;

		[SerializeField]
		private AssetRef[] _levelIcons;

		[SerializeField]
		private Color[] _levelColors;

		public byte GetLevelByXp(uint xp)
		{
			// _xpOfLevel[i] is the experience that level i + 1 takes, counted from the start
			var level = 0;
			// Counts the leading thresholds already reached. With entries {0, 100, 250} and xp
			// 150, indexes 0 and 1 pass and 250 stops the loop, giving level 2; with xp 1000 the
			// list runs out and the level is 3.
			while (level < _xpOfLevel.Count && level < MaxLevel && _xpOfLevel[level] <= xp)
				level++;
			// Experience below the first threshold, or an empty list, leaves the count at 0, which
			// is raised to level 1 so callers never get level 0.
			return (byte)Math.Max(level, 1);
		}

		public uint GetXpOfLevel(int level)
		{
			// Clamps level - 1 into the list, so level 0 or less reads the first entry and a level
			// past the end reads the last. With {0, 100, 250}, level 3 gives 250 and level 7 also
			// gives 250. Passing the result back to GetLevelByXp returns the same level when
			// entries are strictly ascending and the level lies within the list.
			return _xpOfLevel.Count == 0 ? 0 : _xpOfLevel[Math.Clamp(level - 1, 0, _xpOfLevel.Count - 1)];
		}

		public static List<EntityType> GetUnlockedEntities(int level)
		{
			return null;
		}

		public byte GetLevelByXp2(uint xp)
		{
			return default(byte);
		}

		public Color GetLevelColor(int level)
		{
			return default(Color);
		}

		public byte GetLevelByXp3(uint xp)
		{
			return default(byte);
		}

		public byte GetLevelByXp4(uint xp)
		{
			return default(byte);
		}

		public byte GetLevelByXp5(uint xp)
		{
			return default(byte);
		}

		public Sprite GetLevelIcon(int level)
		{
			return null;
		}

		public byte GetLevelByXp6(uint xp)
		{
			return default(byte);
		}

		public Color GetLevelColor2(int level)
		{
			return default(Color);
		}

		public byte GetLevelByXp7(uint xp)
		{
			return default(byte);
		}

		public uint GetXpOfLevel2(int level)
		{
			return default(uint);
		}

		public byte GetLevelByXp8(uint xp)
		{
			return default(byte);
		}

		public Color GetLevelColor3(int level)
		{
			return default(Color);
		}

		public Color GetLevelColor4(int level)
		{
			return default(Color);
		}

		public static List<EntityType> GetUnlockedEntities2(int level)
		{
			return null;
		}

		public uint GetXpOfLevel3(int level)
		{
			return default(uint);
		}

		public uint GetXpOfLevel4(int level)
		{
			return default(uint);
		}

		public static List<EntityType> GetUnlockedEntities3(int level)
		{
			return null;
		}

		public uint GetXpOfLevel5(int level)
		{
			return default(uint);
		}

		public Color GetLevelColor5(int level)
		{
			return default(Color);
		}

		public static List<EntityType> GetUnlockedEntities4(int level)
		{
			return null;
		}

		public byte GetLevelByXp9(uint xp)
		{
			return default(byte);
		}

		public Sprite GetLevelIcon2(int level)
		{
			return null;
		}

		public uint GetXpOfLevel6(int level)
		{
			return default(uint);
		}

		public static List<EntityType> GetUnlockedEntities5(int level)
		{
			return null;
		}

		public Sprite GetLevelIcon3(int level)
		{
			return null;
		}

		public Color GetLevelColor6(int level)
		{
			return default(Color);
		}

		public byte GetLevelByXp10(uint xp)
		{
			return default(byte);
		}

		public byte GetLevelByXp11(uint xp)
		{
			return default(byte);
		}

		public class TableImport
		{
			public static void ApplyTable1(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable2(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable3(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable4(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable5(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable6(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable7(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable8(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable9(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable10(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable11(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable12(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable13(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable14(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable15(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable16(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable17(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable18(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable19(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable20(LevelsInfo levelsInfo, string[][] table)
			{
			}

			public static void ApplyTable21(LevelsInfo levelsInfo, string[][] table)
			{
			}
		}
	}
}

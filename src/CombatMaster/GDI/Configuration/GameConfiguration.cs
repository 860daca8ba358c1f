/*
 * Shared level lookups over the GameBins LevelsInfo. LevelOf maps experience to a level. MaxLevel
 * is the level reached with uint.MaxValue experience. LevelInfo builds LevelData for each level
 * from 1 up to that maximum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CombatMaster.Client;
using CombatMaster.GDI.Managers;
using UnityEngine;

namespace CombatMaster.GDI.Configuration
{
    public class GameConfiguration
    {
        public static GameConfiguration Instance { get; } = new GameConfiguration();

        private static LevelsInfo Levels => GameBins.Entities.LevelsInfo;

        public LiveValue<int> MaxLevel { get; } = new LiveValue<int>(() => Levels.GetLevelByXp(uint.MaxValue));

        /// <summary>
        /// The dictionary is rebuilt on every access. A maximum of 3 gives keys 1, 2 and 3, a
        /// maximum of 0 gives an empty dictionary, and a negative maximum makes Range throw.
        /// </summary>
        public IReadOnlyDictionary<int, LevelData> LevelInfo => Enumerable.Range(1, MaxLevel.Value).ToDictionary(level => level, level => new LevelData(level));

        public int LevelOf(uint experience) => Levels.GetLevelByXp(experience);

        /// <summary>
        /// LevelData stores only the level number; Exp, Icon and Color are read from LevelsInfo
        /// each time.
        /// </summary>
        public readonly struct LevelData
        {
            public LevelData(int level) => Level = level;

            public int Level { get; }

            public uint Exp => Levels.GetXpOfLevel(Level);

            public Sprite Icon => Levels.GetLevelIcon(Level);

            public Color Color => Levels.GetLevelColor(Level);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using CombatMaster.Client;
using CombatMaster.GDI.Managers;
using UnityEngine;

namespace CombatMaster.GDI.Configuration
{
    /// <summary>
    /// The player levels of the loaded game data, as the views read them: each level's icon, colour and the experience it takes
    /// </summary>
    public class GameConfiguration
    {
        public static GameConfiguration Instance { get; } = new GameConfiguration();

        private static LevelsInfo Levels => GameBins.Entities.LevelsInfo;

        /// <summary>The highest level the game data has</summary>
        public LiveValue<int> MaxLevel { get; } = new LiveValue<int>(() => Levels.GetLevelByXp(uint.MaxValue));

        /// <summary>The levels from 1 to the highest</summary>
        public IReadOnlyDictionary<int, LevelData> LevelInfo => Enumerable.Range(1, MaxLevel.Value).ToDictionary(level => level, level => new LevelData(level));

        public int LevelOf(uint experience) => Levels.GetLevelByXp(experience);

        public readonly struct LevelData
        {
            public LevelData(int level) => Level = level;

            public int Level { get; }

            /// <summary>The experience the level takes, counted from the start</summary>
            public uint Exp => Levels.GetXpOfLevel(Level);

            public Sprite Icon => Levels.GetLevelIcon(Level);

            public Color Color => Levels.GetLevelColor(Level);
        }
    }
}

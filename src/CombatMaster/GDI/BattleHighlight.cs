/*
 * Holds a 64-bit mask of battle highlight flags in a serializable value type, with each named
 * constant being one bit so that several highlights can be combined in a single value. Comparison,
 * equality and hashing all use the stored mask alone, so two values with the same bits are equal
 * and sort by the mask's numeric value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace CombatMaster.GDI {

    [Serializable]
    public struct BattleHighlight : IComparable<BattleHighlight> {

        private static string[] _names;
        private static BattleHighlight[] _values;
        private static List<BattleHighlight> _bufferValues;

        /// <summary>
        /// Zero sets no bits, so it marks the absence of any highlight.
        /// </summary>
        public const long Nothing = 0L;
        public const long BaseKill = 1L;
        public const long ClearKill = 2L;
        public const long Headshot = 4L;
        public const long Revenge = 8L;
        public const long MajorStopStreak = 16L;
        public const long StopStreak = 32L;
        public const long Grenade = 64L;
        public const long Knife = 128L;
        public const long Assist = 256L;
        public const long DoubleKill = 512L;
        public const long TripleKill = 1024L;
        public const long MultiKill = 2048L;
        public const long KingSlayer = 4096L;
        public const long OneShotMultiKill = 8192L;
        public const long ThroughWall = 16384L;
        public const long NoScope = 32768L;
        public const long LastBullet = 65536L;
        public const long OnVergeOfDeath = 131072L;
        public const long InAirKill = 262144L;
        public const long InSlideKill = 524288L;
        public const long TeamWiped = 1048576L;
        public const long FirstBlood = 2097152L;
        public const long OneShotOneKill = 4194304L;
        public const long KillActor = 8388608L;
        public const long UseNuke = 16777216L;
        public const long WeaponBash = 33554432L;
        public const long ArmorDestroy = 67108864L;
        public const long Downed = 134217728L;
        public const long NoScope360 = 268435456L;
        public const long NoAttach = 536870912L;
        public const long LongShot = 1073741824L;
        /// <summary>
        /// From here on the bits lie beyond the range of int, which is why the constants and the
        /// mask are long.
        /// </summary>
        public const long HipFire = 2147483648L;
        public const long GunPromotion = 4294967296L;
        public const long OnZipLineKill = 8589934592L;
        public const long BombPlanted = 17179869184L;
        public const long UseMinigun = 34359738368L;
        public const long Harakiri = 68719476736L;
        public const long KillDemon = 137438953472L;
        public const long KillSlayer = 274877906944L;
        /// <summary>
        /// Matches the number of single-bit flags above, BaseKill at 2^0 through KillSlayer at
        /// 2^38, with Nothing not counted.
        /// </summary>
        private const byte _count = 39;

        /// <summary>
        /// Both attributes let JSON and Unity serialization store this private mask.
        /// </summary>
        [JsonProperty]
        [SerializeField]
        private long _data;

        /// <summary>
        /// Orders by the raw mask, so a set with a higher bit sorts after any set using only lower
        /// bits.
        /// </summary>
        public int CompareTo(BattleHighlight other) {
            if (_data < other._data) {
                return -1;
            }
            else if (_data > other._data) {
                return 1;
            }

            return 0;
        }

        public override bool Equals(object obj) {
            if (!(obj is BattleHighlight)) {
                return false;
            }

            return _data == ((BattleHighlight) obj)._data;
        }

        public override int GetHashCode() => _data.GetHashCode();

        static BattleHighlight() {
        }

        /// <summary>
        /// Stores the given mask as is, so OR-ed constants such as Headshot | Revenge (value 12)
        /// form one combined value.
        /// </summary>
        public BattleHighlight(long data) {
            _data = data;
        }
    }
}

/*
 * Exercises value types without the EngineTest base: fixed-size strings, random sources, nickname
 * rules, time structs and their Json round trips, RangeInt parsing, and read-only collection
 * views.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Telnovik.Utils;
using Telnovik.Utils.FastNoise;
using Telnovik.Utils.ReadOnlyWrappers;
using Telnovik.Utils.Runtime;
using Xunit;
using RangeInt = Telnovik.Utils.RangeInt;

namespace CombatMaster.Tests
{
    public class UtilsValueTests
    {
        [Fact]
        public void FixedStrings_KeepTextUpToTheirSize()
        {
            const string text = "abcdefghijklmnopqrstuvwxyz0123456789";
            var nick = new NString64("abc");
            // The indexer replaces one char in place, and the 36-char text keeps its first 31
            // chars in NString64 but 32 in StructString32.
            nick[1] = 'X';
            Assert.Equal("aXc", nick.ToString());
            Assert.Equal(text.Substring(0, 31), new NString64(text).ToString());
            Assert.Equal("Rush B", new StructString32("Rush B").ToString());
            Assert.Equal(text.Substring(0, 32), new StructString32(text).ToString());
        }

        [Fact]
        public void Randomness_StaysInRangeAndRepeatsBySeed()
        {
            for (var i = 0; i < 200; i++)
            {
                // Integer upper bounds are exclusive, so Next(3, 6) gives 3 to 5 and RangeInt(5,
                // 10).Value gives 5 to 9, while the float forms are checked inclusively.
                Assert.InRange(RandomManager.Next(3, 6), 3, 5);
                Assert.InRange(RandomManager.Next(1f, 2f), 1f, 2f);
                Assert.InRange(new RangeInt(5, 10).Value, 5, 9);
                Assert.InRange(new RangeFloat(0.8f, 1.2f).Value, 0.8f, 1.2f);
            }

            // Equal seeds repeat the sequence and another seed changes the first value, which for
            // seed 7 equals SquirrelNoise5 at position 0; NextInt32(-3, 3) stays within -3 to 2.
            var a = new SquirrelRNG5(7);
            var b = new SquirrelRNG5(7);
            var c = new SquirrelRNG5(8);
            var first = a.NextUInt32();
            Assert.Equal(first, b.NextUInt32());
            Assert.NotEqual(first, c.NextUInt32());
            Assert.Equal(SquirrelNoise5.GetNoise(0, 7u), first);
            for (var i = 0; i < 100; i++) Assert.InRange(a.NextInt32(-3, 3), -3, 2);

            var name = NickNameUtils.GenerateRandomName();
            Assert.Contains(NickNameUtils.NamePrefixes, p => name.StartsWith(p));
            Assert.Contains(NickNameUtils.NamePostfixes, p => name.EndsWith(p));
        }

        [Fact]
        public void NickNames_RejectReservedAndForbiddenWords()
        {
            Assert.True(NickNameUtils.ValidateNick("CoolFoxHunter"));
            // Both "Player" and "my_username_1" are refused, while a plain mixed-case word passes.
            Assert.False(NickNameUtils.ValidateNick("Player"));
            Assert.False(NickNameUtils.ValidateNick("my_username_1"));
        }

        [Fact]
        public void SerializableTimes_ConvertBothWaysAndThroughJson()
        {
            var when = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            // These are implicit conversions, and 90 minutes is stored as 90 * 60 = 5400 seconds.
            UnixDateTimeUtc unix = when;
            SerializableDateTime saved = when;
            TimeSpanUnity span = TimeSpan.FromMinutes(90);
            Assert.Equal((1704164645u, when), (unix.UnixSeconds, (DateTime)unix));
            Assert.Equal(when.Ticks, ((DateTime)saved).Ticks);
            Assert.Equal((5400u, TimeSpan.FromMinutes(90)), (span.Seconds, (TimeSpan)span));

            // TimeUnity prints zero-padded, and its Utc time is the date part of the given moment
            // plus this time of day, with Utc kind.
            var time = new TimeUnity(8, 30, 15);
            Assert.Equal(("08:30:15", new TimeSpan(8, 30, 15)), (time.ToString(), time.GetTimeSpan()));
            Assert.Equal((when.Date + time.GetTimeSpan(), DateTimeKind.Utc), (time.GetUtcTime(when), time.GetUtcTime(when).Kind));
            Assert.Equal(DateTimeKind.Local, time.GetLocalTime(when).Kind);

            // Serialising through Newtonsoft and back keeps the stored seconds and both range
            // bounds.
            Assert.Equal(unix.UnixSeconds, JsonConvert.DeserializeObject<UnixDateTimeUtc>(JsonConvert.SerializeObject(unix)).UnixSeconds);
            Assert.Equal(span.Seconds, JsonConvert.DeserializeObject<TimeSpanUnity>(JsonConvert.SerializeObject(span)).Seconds);
            var range = JsonConvert.DeserializeObject<RangeInt>(JsonConvert.SerializeObject(new RangeInt(2, 7)));
            Assert.Equal((2, 7), (range.Min, range.Max));
        }

        [Fact]
        public void RangeInt_ReadsBoundsAndRejectsBadText()
        {
            var range = new RangeInt();
            // With "3:9", Average is (3 + 9) / 2 = 6 and GetValueByPercent(0.25) is 3 + 0.25 * 6 =
            // 4.5, and 9 counts only for inclusive containment.
            range.FromString("3:9");
            Assert.Equal((3, 9, 6, "3:9", 4.5f), (range.Min, range.Max, range.Average, range.ToString(), range.GetValueByPercent(0.25f)));
            Assert.True(range.ContainsInclusive(9) && !range.ContainsExclusive(9) && range.ContainsExclusive(4));
            // Empty, three-part and non-numeric text each reset a preset 1:2 range to zero instead
            // of keeping its old bounds.
            foreach (var bad in new[] { "", "1:2:3", "a:b" })
            {
                range = new RangeInt(1, 2);
                range.FromString(bad);
                Assert.True(range.IsZero);
            }
        }

        [Fact]
        public void ReadOnlyWrappers_ShowTheSourceAndRefuseChanges()
        {
            var source = new List<int> { 1, 2 };
            var list = new RoList<int>(source);
            var items = new RoCollection<int>(source);
            RoDict<string, int> dict = new Dictionary<string, int> { ["a"] = 1 };
            // The item added to the source after wrapping shows through the list view, so the
            // wrappers read the live list and not a snapshot.
            source.Add(3);
            Assert.Equal((3, 3, 2), (list.Count, list[2], list.IndexOf(3)));
            Assert.Equal(new[] { 1, 2, 3 }, list);
            Assert.True(dict.TryGetValue("a", out var a) && a == 1 && !dict.ContainsKey("b"));
            Assert.True(list.IsReadOnly && items.IsReadOnly && dict.IsReadOnly);
            // The mutators throw NotSupportedException and leave the count at 3.
            Assert.Throws<NotSupportedException>(() => items.Add(4));
            Assert.Throws<NotSupportedException>(() => items.Remove(1));
            Assert.Equal(3, items.Count);
        }
    }
}

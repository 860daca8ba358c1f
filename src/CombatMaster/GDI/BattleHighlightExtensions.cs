/*
 * Works through reflection on BattleHighlight. It reads the private long _data field, and when the
 * type loads it collects each public static literal long field with its name. A highlight's name
 * is the first constant whose value equals its data. That name then selects the field of the same
 * name on BattleInfo to read a score.
 */
using System.Linq;
using System.Reflection;

namespace CombatMaster.GDI
{
    public static class BattleHighlightExtensions
    {
        private static readonly FieldInfo Data = typeof(BattleHighlight).GetField("_data", BindingFlags.Instance | BindingFlags.NonPublic);

        private static readonly (string Name, long Flag)[] Flags = typeof(BattleHighlight).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(field => field.IsLiteral && field.FieldType == typeof(long)).Select(field => (field.Name, (long)field.GetRawConstantValue())).ToArray();

        private static long Of(BattleHighlight highlight) => (long)Data.GetValue(highlight);

        public static string GetName(this BattleHighlight highlight) => Flags.FirstOrDefault(flag => flag.Flag == Of(highlight)).Name;

        /// <summary>
        /// This is a subset test. Mask 0b0110 includes 0b0100, because 0b0110 &amp; 0b0100 equals
        /// 0b0100, but it does not include 0b1000.
        /// </summary>
        public static bool Includes(this BattleHighlight mask, BattleHighlight highlight) => (Of(mask) & Of(highlight)) == Of(highlight);

        public static int GetScore(this BattleInfo info, BattleHighlight highlight)
        {
            var name = highlight.GetName();
            // Returns 0 if info is null, the data matches no constant, BattleInfo has no such
            // field, or the field is not a ushort.
            return info != null && name != null && typeof(BattleInfo).GetField(name)?.GetValue(info) is ushort score ? score : 0;
        }
    }
}

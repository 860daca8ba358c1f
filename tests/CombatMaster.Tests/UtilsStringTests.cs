/*
 * Checks StringManager's error-code messages, its fallback and per-group caching, and TSV.Parse.
 */
using Telnovik.Utils.Runtime;
using Xunit;

namespace CombatMaster.Tests
{
    public class UtilsStringTests : EngineTest
    {
        [Fact]
        public void StringManager_GivesTheMessageOfAServerErrorCode()
        {
            Assert.Equal("Your session has expired. Please sign in again.", StringManager.Get("NetworkAPI_errors", 100, null));
            Assert.Equal("This nickname is not allowed.", StringManager.Get(1002, null));
        }

        [Fact]
        public void StringManager_FallsBackForUnknownCodesAndCachesOtherGroups()
        {
            // Codes missing from the error groups give "unknown error" with the code quoted, and
            // the validation group does so even when a fallback is passed.
            Assert.Equal("unknown error '9999'", StringManager.Get(9999, null));
            Assert.Equal("unknown error '7'", StringManager.Get("NetworkAPI_errors_validation", 7, (g, k) => "never"));
            // The "tips" group keeps the first fallback result, so a later fallback for key 3 is
            // ignored, and an unseen key with no fallback gives null.
            Assert.Equal("hint 3", StringManager.Get("tips", 3, (g, k) => "hint " + k));
            Assert.Equal("hint 3", StringManager.Get("tips", 3, (g, k) => "other"));
            Assert.Null(StringManager.Get("tips", 4, null));
        }

        [Fact]
        public void Tsv_SplitsRowsAndCellsWithEitherLineBreak()
        {
            // Blank lines are dropped, adjacent tabs give an empty cell, and \n parses like \r\n.
            var rows = TSV.Parse("1\ta\r\n\r\n2\t\tb\r\n");
            Assert.Equal(new[] { new[] { "1", "a" }, new[] { "2", "", "b" } }, rows);
            Assert.Equal(rows, TSV.Parse("1\ta\n2\t\tb\n"));
        }
    }
}

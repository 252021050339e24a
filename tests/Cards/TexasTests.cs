/*
 * Checks each seven-card category finder on TexasCount by calling it by name, comparing the five
 * cards it returns, or null when the category is absent, with the expected array.
 */
using com.priravo.game.poker.texas;
using Xunit;

namespace Tests.Cards
{
    public class TexasTests
    {
        // seven cards → the best five of the category, or null
        [Theory]
        [InlineData("getPoker4", new short[] { 36, 37, 38, 39, 52, 9, 12 }, new short[] { 36, 37, 38, 39, 52 })]
        [InlineData("getHuLu", new short[] { 52, 53, 54, 36, 37, 8, 16 }, new short[] { 52, 53, 54, 36, 37 })]
        [InlineData("getTongHua", new short[] { 5, 53, 45, 37, 29, 8, 16 }, new short[] { 5, 53, 45, 37, 29 })]
        [InlineData("getShun", new short[] { 16, 21, 26, 31, 32, 53, 10 }, new short[] { 32, 31, 26, 21, 16 })]
        [InlineData("getTongHuaShun", new short[] { 4, 8, 12, 16, 20, 53, 10 }, new short[] { 4, 8, 12, 16, 20 })]
        [InlineData("getDui2", new short[] { 4, 5, 52, 53, 20, 12, 9 }, new short[] { 4, 5, 52, 53, 20 })]
        [InlineData("getPoker3", new short[] { 52, 53, 54, 36, 20, 12, 9 }, new short[] { 52, 53, 54, 36, 20 })]
        [InlineData("getDui", new short[] { 4, 5, 54, 36, 31, 12, 9 }, new short[] { 4, 5, 54, 36, 31 })]
        [InlineData("getBigPoker", new short[] { 4, 54, 36, 31, 12, 9, 24 }, new short[] { 4, 54, 36, 31, 24 })]
        [InlineData("getPoker4", new short[] { 36, 37, 38, 52, 53, 9, 12 }, null)]
        [InlineData("getShun", new short[] { 16, 21, 26, 31, 40, 53, 8 }, null)]
        public void TheBestFiveOfACategoryComeFromSevenCards(string category, short[] seven, short[] best)
        {
            TexasCount count = new TexasCount();
            // GetMethod looks up the public finder by the name in the data row, and Invoke passes
            // the seven cards as its one argument. Each finder must therefore take and return
            // short[]. A misspelt name makes GetMethod return null, and Invoke then throws.
            short[] found = (short[])typeof(TexasCount).GetMethod(category).Invoke(count, new object[] { seven });
            // Assert.Equal compares the arrays element by element, so order counts. In the getShun
            // row the input runs 16, 21, 26, 31, 32 and the expected result is 32, 31, 26, 21, 16,
            // so the finder's output order is part of what is tested. A null expectation passes
            // only on a null result.
            Assert.Equal(best, found);
        }
    }
}

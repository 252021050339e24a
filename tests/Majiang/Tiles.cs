/*
 * Builds tile codes from readable names and turns codes back into names for the tests. Mj and Zi
 * pass a value, a style and a fresh id from Id to Poker.getPokerCode, so tiles with the same name
 * get different codes. Name and ZiNames read value and style back, Sorted applies the majiang
 * sorter by default, and Show formats types for comparison.
 */
using com.priravo.game.poker.core;

namespace Tests.Majiang
{
    /// <summary>Tiles by name ("5W", "3T", "9B", 东…白; zipai "2x", "10D"), each with its own id.</summary>
    public static class Tiles
    {
        private const string Suits = "WTB";
        private const string Honours = "东南西北中发白";
        /// <summary>
        /// Shared by all callers, and Id wraps it back to 1 after 130, so ids repeat once more than
        /// 130 tiles have been made.
        /// </summary>
        private static short nextId = 1;

        public static short[] Mj(string names)
        {
            return names.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(n =>
            {
                // Honours get their index plus 1 as value and style 3. Other names take the digit
                // as value and the suit letter's index (W 0, T 1, B 2) as style, so 5T is value 5,
                // style 1, and 中 is value 5, style 3.
                int h = Honours.IndexOf(n[0]);
                return Poker.getPokerCode(h >= 0 ? h + 1 : n[0] - '0', h >= 0 ? 3 : Suits.IndexOf(n[1]), Id());
            }).ToArray();
        }

        public static short[] Zi(string names)
        {
            return names.Split(' ', StringSplitOptions.RemoveEmptyEntries)
                .Select(n => Poker.getPokerCode(int.Parse(n[..^1]), n[^1] == 'D' ? 1 : 0, Id())).ToArray();
        }

        public static short[] Sorted(short[] tiles, IComparer<short> ps = null)
        {
            return Poker.sort(tiles, ps ?? MajiangSort.majiangSorter);
        }

        public static string Name(short code)
        {
            int v = Poker.getPokerValue(code), s = Poker.getPokerStyle(code);
            // Reverses Mj: style 3 indexes Honours with value minus 1, and any other style is
            // printed as value plus suit letter.
            return s == 3 ? Honours[v - 1].ToString() : v + Suits[s].ToString();
        }

        public static string Names(IEnumerable<short> codes)
        {
            // A null input gives null, which assertions such as Assert.Null(shown.getPokers())
            // rely on.
            return codes == null ? null : string.Join(" ", codes.Select(Name));
        }

        public static string ZiNames(IEnumerable<short> codes)
        {
            return string.Join(" ", codes.Select(c => Poker.getPokerValue(c) + (Poker.getPokerStyle(c) == 1 ? "D" : "x")));
        }

        /// <summary>Types as "type:tiles" joined by " | ", null for none.</summary>
        public static string Show(IEnumerable<PokerType> types, Func<IEnumerable<short>, string> names = null)
        {
            return types == null ? null : string.Join(" | ", types.Select(t => t.type + ":" + (names ?? Names)(t.pokers)));
        }

        private static short Id()
        {
            if (nextId > 130) nextId = 1;
            return nextId++;
        }
    }
}

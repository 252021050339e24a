/*
 * Turns generic three- and four-of-a-kind codes into the zipai codes used when the cards are in
 * the player's own hand. getType works out the code. The resetType overloads write it back into a
 * single PokerType or into each element of an array, skipping nulls.
 */
using com.priravo.game.poker.core;
using Poker = com.priravo.game.poker.core.Poker;
namespace com.priravo.game.poker.zipai
{
    public class ZipaiUtils
    {
        /// <summary>
        /// M3 becomes KAN and M4 becomes TI only when isMyHandPoker is true; every other case keeps
        /// the original code. For example, M4 (128) with true gives TI (129). A null type gives 0.
        /// </summary>
        public static int getType(PokerType pType, bool isMyHandPoker)
        {
            if (pType != null)
            {
                if (pType.type == ZipaiType.M3)
                {
                    if (isMyHandPoker)
                    {
                        return ZipaiType.KAN;
                    }
                }
                else if (pType.type == ZipaiType.M4)
                {
                    if (isMyHandPoker)
                    {
                        return ZipaiType.TI;
                    }
                }
                return pType.type;
            }
            return 0;
        }

        public static void resetType(PokerType pType, bool isMyHandPoker)
        {
            if (pType != null)
            {
                pType.type = getType(pType, isMyHandPoker);
            }
        }

        public static void resetType(PokerType[] pTypes, bool isMyHandPoker)
        {
            if (pTypes != null)
            {
                for (int i = 0, m = pTypes.Length; i < m; i++)
                {
                    resetType(pTypes[i], isMyHandPoker);
                }
            }
        }
    }
}

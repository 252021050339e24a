/*
 * Supplies the zipai card ordering rules that the PokerSort base works with: a power value for
 * sorting, a position index along a ten-value run, and equality by both value and style. The
 * static sorter starts runs at value 1 and sorts in descending order. setXPoker stores the codes
 * that getPokerX returns, and getPokerPower tests cards against them through isXpoker.
 */
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.zipai
{
    public class ZipaiSort : PokerSort
    {
        public static readonly ZipaiSort ZipaiSorter = new ZipaiSort(1, true);

        private short[] xPoker;

        public ZipaiSort(short minPoker, bool desc)
            : base(minPoker, desc)
        {

        }

        /// <summary>
        /// Power is style*100 + offset*10, so style outranks value. With minPoker 1, value 3 of
        /// style 1 gives 100+20=120, while value 10 of style 0 gives 0+90=90. Values below minPoker
        /// wrap to the end by adding 10. Code 0 gives -1. Cards matched by isXpoker get the value
        /// of code 16 times 1000.
        /// </summary>
        public override int getPokerPower(short poker)
        {
            if (poker == 0)
            {
                return -1;
            }
            short value = Poker.getPokerValue(poker);
            short style = Poker.getPokerStyle(poker);
            if (isXpoker(poker))
            {
                return Poker.getPokerValue(16) * 1000;
            }

            if (value >= minPoker)
            {
                return style * 100 + (value - minPoker) * 10;
            }
            else
            {
                return style * 100 + (value + 10 - minPoker) * 10;
            }
        }

        /// <summary>
        /// Uses the same wrap as getPokerPower but ignores style. With minPoker 1, values 1..10 map
        /// to indices 0..9.
        /// </summary>
        public override int getPokerIndex(short poker)
        {
            short value = Poker.getPokerValue(poker);
            if (value >= minPoker)
            {
                return value - minPoker;
            }
            else
            {
                return value + 10 - minPoker;
            }
        }

        public void setXPoker(short[] pokerCode)
        {
            this.xPoker = pokerCode;
        }

        public override short[] getPokerX()
        {
            return xPoker;
        }

        /// <summary>
        /// The last run index: 9 when minPoker is 1.
        /// </summary>
        public override int getShunEndIndex()
        {
            return 10 - minPoker;
        }

        public override bool isSame(short poker1, short poker2)
        {
            return Poker.getPokerValue(poker1) == Poker.getPokerValue(poker2)
                && Poker.getPokerStyle(poker1) == Poker.getPokerStyle(poker2);
        }
    }
}

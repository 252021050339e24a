/*
 * Orders mahjong tiles for display by turning each tile into a power value for the base
 * MajiangSort to compare. Tiles that isXpoker flags get a low numeric band, and every other tile
 * is lifted above it by 1000000.
 */
using com.priravo.game.poker.core;

namespace com.priravo.game.majiang
{
    public class MajiangShowSorter:MajiangSort
    {
        /// <summary>
        /// Shared sorter with minPoker 1 and desc true. With minPoker 1, the wrap branches run only
        /// for values below 1.
        /// </summary>
        public static MajiangShowSorter showSorter = new MajiangShowSorter(1,true);

        public MajiangShowSorter(short minPoker,bool desc):base(minPoker, desc)
        {
        }

        public override int getPokerPower(short poker)
        {
            // Code 0 (no tile) gets -1, below any X tile, whose smallest power is 0.
            if (poker == 0)
            {
                return -1;
            }

            short value = Poker.getPokerValue(poker);
            short style = Poker.getPokerStyle(poker);

            bool isXPoker = this.isXpoker(poker);


            if (isXPoker)
            {
                if (value >= minPoker)
                {
                    return style * 100 + (value - minPoker) * 10;
                }
                else
                {
                    return style * 100 + ((value + 9) - minPoker) * 10;
                }
            }

            // Style weighs 10000 and value 1000, so style dominates. Example: minPoker 1, style 2,
            // value 5 gives 1000000+20000+4000=1024000. A value below minPoker wraps by +9: with
            // minPoker 3, value 1 gives offset 7, after value 9's offset 6.
            if (value >= minPoker)
            {
                return 1000000 + style * 10000 + (value - minPoker) * 1000;
            }else
            {
                return 1000000 + style * 10000 + ((value + 9) - minPoker) * 1000;
            }
        }
    }
}

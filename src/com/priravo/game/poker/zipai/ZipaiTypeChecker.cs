/*
 * Builds the zipai rule set once, in the constructor, by registering checkers with the
 * AbstractPokerTypeChecker base. The checkers cover singles, pairs, fixed-length runs, same-value
 * groups, the fixed 2-7-10 and 1-2-3 sets, an any-of ALL_CHI checker, and a HU checker that
 * accepts either a win with a pair or a win of groups only. The set codes are built with
 * Poker.getPokerCode, first with style 0 for the SMALL_ types and then with style 1 for the BIG_
 * types. Two hu-type makers are kept apart, and checkGetHuPokerTypes chooses between them by hand
 * size. pk returns 0 for every pair of types.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;
using Poker = com.priravo.game.poker.core.Poker;
namespace com.priravo.game.poker.zipai
{
    public class ZipaiTypeChecker : AbstractPokerTypeChecker
    {
        public static readonly ZipaiTypeChecker instance = new ZipaiTypeChecker();

        private CheckerZipaiHuTypesMaker all3HuMaker;
        private CheckerZipaiHuTypesMaker jiangHuMaker;

        public ZipaiTypeChecker()
            : base()
        {
            regChecker(new CheckerPokerSingle(ZipaiType.DAN));
            var jia = new CheckerPokerJia(ZipaiType.JIA, ZipaiType.DAN, true);
            regChecker(jia);
            regChecker(new CheckerPokerShunFixedLenth(ZipaiType.BIAN, ZipaiType.DAN, true));
            regChecker(new CheckerPokerSameNum(ZipaiType.BIAN1, ZipaiType.DAN));
            regChecker(new CheckerPokerSameNumSameStyle(ZipaiType.DUI, ZipaiType.DAN));
            regChecker(new CheckerPokerSameNumSameStyle(ZipaiType.M3, 3));
            regChecker(new CheckerPokerSameNumSameStyle(ZipaiType.M4, 4));

            // The 2-7-10 codes are kept in an array so the same codes feed both the combination
            // checker and the BIAN2710 specified checker.
            short style = 0;
            //2710
            short[] shun1pers =
                {
                    Poker.getPokerCode(2, style),
                    Poker.getPokerCode(7, style),
                    Poker.getPokerCode(10, style)
                };
            var shun1 = new CheckerPokerCombination(ZipaiType.SMALL_2710, shun1pers);
            regChecker(new CheckerPokerSpecified(ZipaiType.BIAN2710, ZipaiType.DAN, 3, shun1pers));
            //123
            var shun2 = new CheckerPokerCombination(ZipaiType.SMALL_123,
                new short[]
                {
                    Poker.getPokerCode(1, style),
                    Poker.getPokerCode(2, style),
                    Poker.getPokerCode(3, style)
                });
            style = 1;
            //2710
            short[] shun1bpers =
                {
                    Poker.getPokerCode(2, style),
                    Poker.getPokerCode(7, style),
                    Poker.getPokerCode(10, style)
                };
            var shun11 = new CheckerPokerCombination(ZipaiType.BIG_2710, shun1bpers);
            regChecker(new CheckerPokerSpecified(ZipaiType.BIAN_B2710, ZipaiType.DAN, 3, shun1bpers));
            //123
            var shun21 = new CheckerPokerCombination(ZipaiType.BIG_123,
                new short[]
                {
                    Poker.getPokerCode(1, style),
                    Poker.getPokerCode(2, style),
                    Poker.getPokerCode(3, style)
                });
            var shun22 = new CheckerPokerShunFixedLenth(ZipaiType.SHUN3, 3, true);
            var shun32 = new CheckerPokerSameNum(ZipaiType.SAME3, 3, false, true);

            regChecker(shun22);
            regChecker(shun32);

            regChecker(shun2);
            regChecker(shun21);

            regChecker(shun1);
            regChecker(shun11);

            // ALL_CHI matches when any one of the six group checkers listed here matches.
            var huShun = new CheckerTypesOr(ZipaiType.ALL_CHI, new IPokerTypeChecker[] { shun11, shun21, shun1, shun2, shun22, shun32 },
                true);
            regChecker(huShun);

            //以下的检测器用于拼胡
            var m3 = new CheckerPokerSameNumSameStyle(ZipaiType.M3, 3);
            var shunChecks = new IPokerTypeChecker[]
            {
                m3,
                shun2,
                shun1,
                shun21,
                shun11,
                shun22,
                shun32
            };

            // This same-value, same-style pair checker is the pair part given to the HU_JIANG
            // checker and maker. The groups-only HU versions get null in its place.
            var wei = new CheckerPokerSameNumSameStyle(ZipaiType.DUI, ZipaiType.DAN);

            var huHuaShip = new CheckerMajiangHu(ZipaiType.HU_JIANG, shunChecks, wei);
            var huHuShip = new CheckerMajiangHu(ZipaiType.HU, shunChecks, null);
            // The registered HU type is an either-of the with-pair and without-pair checkers.
            var huShip = new CheckerTypesOr(ZipaiType.HU,
                new IPokerTypeChecker[]
            {
                huHuaShip,
                huHuShip,
            });
            regChecker(huShip);

            // One ZipaiHuXiCount instance is shared by both makers.
            ZipaiHuXiCount xi = new ZipaiHuXiCount();
            all3HuMaker = new CheckerZipaiHuTypesMaker(ZipaiType.HU, shunChecks, null, xi);
            jiangHuMaker = new CheckerZipaiHuTypesMaker(ZipaiType.HU_JIANG, shunChecks, wei, xi);
        }

        /// <summary>
        /// Chooses a maker by hand size modulo 3. A size of 9 (remainder 0) uses the groups-only
        /// maker. A size of 11 (remainder 2, three groups plus a pair) uses the pair maker.
        /// Remainder 1 or a null array returns null.
        /// </summary>
        public PokerType[] checkGetHuPokerTypes(short[] sortedPokers, IPokerAccount ps)
        {
            if (sortedPokers != null)
            {
                int size = sortedPokers.Length;
                if (size % 3 == 0)
                {
                    return this.all3HuMaker.check(sortedPokers, ps);
                }
                else if (size % 3 == 2)
                {
                    return this.jiangHuMaker.check(sortedPokers, ps);
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the first element as the lowest card, so it depends on the order of the array the
        /// caller passes.
        /// </summary>
        protected override short getMinPokerCode(short[] pokers, int pokerType, IPokerAccount ps)
        {
            return pokers[0];
        }

        public override int pk(PokerType p1, PokerType p2, IPokerAccount ps)
        {
            return 0;
        }
    }
}

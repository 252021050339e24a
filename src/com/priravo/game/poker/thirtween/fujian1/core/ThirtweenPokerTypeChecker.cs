/*
 * Builds hand recognizers for 13-card deals and ranks pairs of recognized hands. Each constructor
 * registers checkers through regChecker, each tagged with a numeric type code, and builds
 * composite checkers (or, and, CheckerMajiangHu) from shared sub-checker instances. pk ranks two
 * PokerType results by a per-type value table. Equal ranks are broken by comparing card indexes,
 * then the cards left after pairs are removed, then suit power. The JiangXi subclass keeps the FJ
 * registrations but replaces both the ranking table and the tie-break rules. SimpleFJ registers a
 * smaller set and sends every comparison to the shared FJ instance, so FJ's pkColorMode and
 * sorting side effects apply to it as well.
 */
using System;
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;
using com.priravo.game.poker.thirtween.core;

namespace com.priravo.game.poker.thirtween.fujian1.core
{
    /// <summary>
    /// Full rule set: registers every hand type and compares hands by rank, then by card index and
    /// suit power.
    /// </summary>
    public class ThirtweenPokerTypeCheckerFJ : AbstractPokerTypeChecker
    {
        /// <summary>
        /// Shared instance that SimpleFJ.pk also calls, so changing its pkColorMode changes
        /// SimpleFJ comparisons too.
        /// </summary>
        public static AbstractPokerTypeChecker instance = new ThirtweenPokerTypeCheckerFJ();

        /// <summary>
        /// When true, ties left after the index comparisons are broken with getPokerPower. The
        /// leftover cards are compared first, then the whole hands. When false, those ties end as
        /// 0.
        /// </summary>
        public bool pkColorMode = true;

        /// <summary>
        /// Returns the first card rather than searching for a minimum, so pk's first tie-break
        /// depends on how the checker ordered p.pokers. Null gives 0, and an empty array throws.
        /// </summary>
        protected override short getMinPokerCode(short[] pokers, int pokerType, IPokerAccount ps)
        { 
            if (pokers == null)
            {
                return 0;
            }
            return pokers[0];
        }

        /// <summary>
        /// Locals built here but never passed to regChecker (threeShunOr, threeFlush, shun, shun3,
        /// card13, tp1 and others) act only as parts inside the composite checkers registered
        /// below. Several instances are shared by more than one composite.
        /// </summary>
        public ThirtweenPokerTypeCheckerFJ()
        {
            regChecker(new CheckerPokerSingleMul(2, 3));

            regChecker(new CheckerPokerNdNMul(8,
                2, 1));

            // Either a three-card straight or the fixed three-card combination built from the
            // getPokerCode values. It is used only as the part checker of the 131072 hand.
            CheckerTypesOr threeShunOr = new CheckerTypesOr(256, new IPokerTypeChecker[] {
                new CheckerPokerShunFixedLenthMul(256, 3, false, false),
                new CheckerPokerCombination(256, new short[] { 
                    Poker.getPokerCode(2, 0), 
                    Poker.getPokerCode(3, 0),
                    Poker.getPokerCode(1, 0)  },
                    1) }
                );

            // Not registered directly; it is the part checker for the 262144 hand.
            CheckerPokerSameStyle threeFlush = new CheckerPokerSameStyle(1024,
                3, 3);

            regChecker(new CheckerPokerSame(64,
                3));

            // Same pattern as threeShunOr but for the 16384 straight; it feeds the 67108864 hand.
            CheckerTypesOr threeFlushShunOr = new CheckerTypesOr(16384, new IPokerTypeChecker[] {
                new CheckerPokerShunFixedLenthMul(16384,
                3, true, false),
                 new CheckerPokerCombination(256, new short[] { 
                    Poker.getPokerCode(2, 0), 
                    Poker.getPokerCode(3, 0),
                    Poker.getPokerCode(1, 0)  },
                    3) }
                );
            

            regChecker(new CheckerPokerSingleMul(4,
                    5));

            regChecker(new CheckerPokerNdNMul(16,
                2, 1, 1, 3));

            regChecker(new CheckerPokerNdNMul(32,
                2, 2, 1, 1));

            regChecker(new CheckerPokerNdNMul(128,
                3, 2));

            // Registered only indirectly, through shunOr below and the 131072 hand.
            CheckerPokerShunFixedLenthMul shun =  new CheckerPokerShunFixedLenthMul(512,
                5, false, false);
            regChecker(new CheckerPokerShunFixedLenthDiLong(516,
                5, false, new PokerSort(2, false)));

            var shun2 = new CheckerPokerShunFixedLenthDiLong(514,
                5, false, false);
            regChecker(shun2);

            // Reports type 512 when either shun or shun2 matches. shun2 is also registered on its
            // own as 514.
            var shunOr = new CheckerTypesOr(512
                , new IPokerTypeChecker[] { shun, shun2 }, false);

            regChecker(shunOr);

            CheckerPokerSameStyle fiveFlush = new CheckerPokerSameStyle(2048,
                5, 5);

            regChecker(fiveFlush);

            regChecker(new CheckerPokerNdNMul(4096,
                3, 1, 2, 1));

            
            regChecker(new CheckerPokerNdNMul(8192,
                4, 1));

            
            // Like shun, shun3 is reachable only through flushShunOr and the 67108864 hand.
            CheckerPokerShunFixedLenthMul shun3 = new CheckerPokerShunFixedLenthMul(32768,
                5, true, false);

            regChecker(new CheckerPokerShunFixedLenthDiLong(32772,
                5, true, new PokerSort(2, false)));

            var shunDi = new CheckerPokerShunFixedLenthDiLong(32770,
                5, true, false);
            regChecker(shunDi);

            // Mirrors shunOr for the 32768 family; shunDi stays registered on its own as 32770.
            var flushShunOr = new CheckerTypesOr(32768,
                new IPokerTypeChecker[] { shunDi, shun3 }, false);
            regChecker(flushShunOr);


            regChecker(new CheckerPokerSame(65536,
                5));


            // Reused for several registrations; each findAllMode assignment must follow the
            // registration it belongs to, because it changes whichever checker hu currently holds.
            CheckerMajiangHu hu = null;


            // count13 accepts exactly 13 cards and is passed to every CheckerMajiangHu here.
            var card13 = new CheckerCountPoker(0, 13, 13);
            CheckerCondision count13 = new CheckerCondision(new IPokerTypeChecker[]{
                card13},
                null, null);

            regChecker(
                hu = new CheckerMajiangHu(131072,
                    new IPokerTypeChecker[]{ shun2, shun,}, threeShunOr, count13, true, true)
                );
            // Applies to the 131072 checker only; hu is reassigned on the next registration.
            hu.findAllMode = CheckerMajiangHu.FindAllMode.findAllIntersection2;


            regChecker(
            
                hu = new CheckerMajiangHu(262144,
                    new IPokerTypeChecker[]{fiveFlush}, threeFlush, count13, true, true)
                );
            hu.findAllMode = CheckerMajiangHu.FindAllMode.findAllNoIntersection;

            regChecker(new CheckerPokerNdNMul(524288,
                2, 6, 1, 1));

            regChecker(new CheckerPokerNdNMul(1048576,
               3, 1, 2, 5));

            regChecker(new CheckerPokerNdNMul(2097152,
                3, 4, 1, 1));


            // Each array holds ranks 1 to 13 of one style code. They are merged below into two
            // 26-card sets.
            short[] diamond = PokerUtils.getStylePokers(1, new int[] {
                1,2,3,4,5,6,7,8,9,10,11,12,13
            });

            short[] club = PokerUtils.getStylePokers(3, new int[] {
                1,2,3,4,5,6,7,8,9,10,11,12,13
            });

            short[] heart = PokerUtils.getStylePokers(0, new int[] {
                1,2,3,4,5,6,7,8,9,10,11,12,13
            });

            short[] spades = PokerUtils.getStylePokers(2, new int[] {
                1,2,3,4,5,6,7,8,9,10,11,12,13
            });

            // Type 4194304 matches when all 13 cards come from one of the two merged 26-card sets.
            var colorOr = new CheckerTypesOr(4194304, new IPokerTypeChecker[] {
                    new CheckerPokerSpecified(4194304, 13, 13,
                    PokerUtils.mergePokers(diamond, club)),
                    new CheckerPokerSpecified(4194304, 13, 13,
                    PokerUtils.mergePokers(heart, spades)) }
            );
            regChecker(colorOr);


               // This registration is not stored in hu, so the 33554432 checker keeps its default
               // findAllMode.
               CheckerPokerSame fourSame = new CheckerPokerSame(0,
                4);
            regChecker(
            
                new CheckerMajiangHu(33554432,
                    new IPokerTypeChecker[]{fourSame},
                    new CheckerPokerSingle(0), count13, true, true))

                ;

            regChecker(
            
                hu = new CheckerMajiangHu(67108864,
                    new IPokerTypeChecker[]{shunDi, shun3}
                    , threeFlushShunOr,  count13, true, true)

                );
            // Sets the mode on the 67108864 checker registered just above.
            hu.findAllMode = CheckerMajiangHu.FindAllMode.findAllIntersection2;


            regChecker(
            
                new CheckerPokerShunFixedLenthMul(268435456,
                
                13, false, true))

                ;

            regChecker(
            
                new CheckerPokerShunFixedLenthMul(536870912,
                
                13,
                true, true))
                ;


            // One instance shared by both CheckerTypesAnd composites, 2064 and 2080.
            var tp1 = new CheckerPokerSameStyle(0,
                                5, 13);

            CheckerTypesAnd flushNdN;

            regChecker(
            
                flushNdN = new CheckerTypesAnd(2064, new IPokerTypeChecker[] {
                    tp1,
                    new CheckerPokerNdNMul(2064, 2, 1, 1, 3, true) }
                    )
                    )
                ;
            // Set after construction, as with findAllMode; 2080 gets the same setting below.
            flushNdN.getLastMode = true;


            CheckerTypesAnd flushDoubleNdN; 
            regChecker(
            
                flushDoubleNdN = new CheckerTypesAnd(2080, new IPokerTypeChecker[] {
                    tp1,
                    new  CheckerPokerNdNMul(2080, 2, 2, 1, 1, true) }
                    )
                    )
                ;
            flushDoubleNdN.getLastMode = true;
             
            regChecker(
            
                new  CheckerPokerNdNMul(1073741824,

                6, 1, 1, 7))
                ;

        }

        /// <summary>
        /// Returns 1 if p1 wins, -1 if p2 wins and 0 for a tie. It may sort p1.pokers and p2.pokers
        /// in place and toggles the shared ThirtweenSorter.instance.orderMode.
        /// </summary>
        public override int pk(PokerType p1, PokerType p2, IPokerAccount ps)
        {
            int type1 = p1.type;
            int type2 = p2.type;
            // Folds each small type onto its larger partner (2→4, 8→16, 64→128, 256→512,
            // 1024→2048, 16384→32768). The table already ranks partners equally, so folding only
            // affects the type tests below. For example, 1024 becomes 2048 and is therefore
            // re-sorted.
            if (type1 == 2)
            {
                type1 = 4;
            }
            if (type1 == 8)
            {
                type1 = 16;
            }
            if (type1 == 64)
            {
                type1 = 128;
            }
            if (type1 == 256)
            {
                type1 = 512;
            }
            if (type1 == 1024)
            {
                type1 = 2048;
            }
            if (type1 == 16384)
            {
                type1 = 32768;
            }

            if (type2 == 2)
            {
                type2 = 4;
            }
            if (type2 == 8)
            {
                type2 = 16;
            }
            if (type2 == 64)
            {
                type2 = 128;
            }
            if (type2 == 256)
            {
                type2 = 512;
            }
            if (type2 == 1024)
            {
                type2 = 2048;
            }
            if (type2 == 16384)
            {
                type2 = 32768;
            }


            // Only the rank decides here; same-rank hands of different types continue to the
            // tie-breaks.
            int pkValue1 = getTypePKValue(type1);
            int pkValue2 = getTypePKValue(type2);
            if (pkValue1 > pkValue2)
            {
                return  1;
            }
            if (pkValue1 < pkValue2)
            {
                return -1;
            }
            //已处理特殊牌型pk
            if ((type1 & 0x7FFE0000) > 0 || (type2 & 0x7FFE0000) > 0)
            {
                return 0;
            }

            // The first tie-break uses each hand's first card in the order the checker produced,
            // before any re-sort below.
            int pokerIndex1 = ps.getPokerIndex(getMinPokerCode(p1.pokers, p1.type, ps));
            int pokerIndex2 = ps.getPokerIndex(getMinPokerCode(p2.pokers, p2.type, ps));
            if (pokerIndex1 > pokerIndex2)
            {
                return 1;
            }
            if (pokerIndex1 < pokerIndex2)
            {
                return -1;
            }

            // Re-sorts these types with orderMode false before the positional comparison; the
            // arrays are changed for the caller too.
            if (type1 == 32770 || type1 == 514 || type1 == 2048)
            {
                ThirtweenSorter.instance.orderMode = false;
                Poker.sort(p1.pokers, ThirtweenSorter.instance);
            }
            if (type2 == 32770 || type2 == 514 || type2 == 2048)
            {
                ThirtweenSorter.instance.orderMode = false;
                Poker.sort(p2.pokers, ThirtweenSorter.instance);
            }
            // Restores orderMode so later users of the shared sorter see true again.
            ThirtweenSorter.instance.orderMode = true;

            // Compares position by position over the shorter hand, using index (not power), so the
            // order set above matters.
            int len = System.Math.Min(p2.pokers.Length, p1.pokers.Length);
            for (int i = 0; i < len; i++)
            {
                pokerIndex1 = ps.getPokerIndex(p1.pokers[i]);
                pokerIndex2 = ps.getPokerIndex(p2.pokers[i]);
                if (pokerIndex1 > pokerIndex2)
                {
                    return 1;
                }
                if (pokerIndex1 < pokerIndex2)
                {
                    return -1;
                }
            }

            // Only pair-based types return leftovers; any other type yields null, which counts as
            // length 0, so the loop is skipped.
            var subP1 = delDui(p1, ps);
            var subP2 = delDui(p2, ps);
            len = System.Math.Min(subP1 == null ? 0 : subP1.Length, subP2 == null ? 0 : subP2.Length);
            for (int i = 0; i < len; i++)
            {
                // With pkColorMode the leftover singles are compared by power, otherwise by index.
                if (pkColorMode)
                {
                    pokerIndex1 = ps.getPokerPower(subP1[i]);
                    pokerIndex2 = ps.getPokerPower(subP2[i]);
                }
                else
                {
                    pokerIndex1 = ps.getPokerIndex(subP1[i]);
                    pokerIndex2 = ps.getPokerIndex(subP2[i]);
                }

                if (pokerIndex1 > pokerIndex2)
                {
                    return 1;
                }
                if (pokerIndex1 < pokerIndex2)
                {
                    return -1;
                }

            }

            // Last resort: every position compared by power, in the possibly re-sorted order. If
            // all are equal the hands tie.
            if (pkColorMode)
            {
                len = System.Math.Min(p2.pokers.Length, p1.pokers.Length);
                for (int i = 0; i < len; i++)
                {
                    pokerIndex1 = ps.getPokerPower( p1.pokers[i]);
                    pokerIndex2 = ps.getPokerPower(p2.pokers[i]);
                    if (pokerIndex1 > pokerIndex2)
                    {
                        return 1;
                    }
                    if (pokerIndex1 < pokerIndex2)
                    {
                        return -1;
                    }
                }
            }

            //花色都一样是为平局
            return 0;
        }

        /// <summary>
        /// Uses the unfolded p.type, so 8 and 16 are both covered explicitly.
        /// </summary>
        private short[] delDui(PokerType p, IPokerAccount ps)
        {
            //判断对子
            if (p.type == 16 || p.type == 8 || p.type == 32 || p.type == 8192)
            {

                // Works on the result of merging p.pokers with null, so the loop below takes from
                // otp rather than the array itself.
                var otp = PokerUtils.mergePokers(p.pokers, null);

                PokerType subtp = null;
                var pairChecker = new CheckerPokerSame(8, 2);

                // Keeps removing any pair the checker finds until none is left. For example, a
                // hand with two pairs loses four cards and returns the single remainder.
                while ((subtp = pairChecker.check(otp, ps)) != null)
                {
                    otp = PokerUtils.getSubPokers(otp, subtp.pokers);
                }
                return otp;

            }
            return null;
        }

        /// <summary>
        /// Rank table shared by FJ and SimpleFJ. Paired codes such as 2 and 4, or 256 and 512,
        /// share one value so they compare as equals.
        /// </summary>
        public static int getTypePKValue( int type )
        {
            switch( type )
            {
                case 2:
                case 4:
                    return 10;

                case 8:
                case 16:
                    return 20;

                case 32:
                    return 30;
                case 64:
                case 128:
                    return 40;

                case 512:
                case 256:
                    return 50;

                case 514:
                    return 60;
                case 516:
                    return 70;

                case 1024:
                case 2048:
                    return 80;
                case 1025:
                case 2064:
                    return 90;
                case 2080:
                    return 100;
                case 4096:
                    return 110;
                case 8192:
                    return 120;
                case 32768:
                case 16384:
                    return 130;
                case 32770:
                    return 140;
                case 32772:
                    return 150;
                case 65536:
                    return 160;
                // Many special hands share 170 (and several share 180). Equal special ranks end in
                // pk's mask check as a 0 tie.
                case 131072:
                    return 170;
                case 163840:
                    return 170;
                case 262144:
                    return 170;
                case 294912:
                    return 170;
                case 524288:
                    return 170;
                case 532480:
                    return 170;
                case 1048576:
                    return 170;
                case 2097152:
                    return 180;
                case 4194304:
                    return 170;
                case 8388608:
                    return 170;
                case 16777216:
                    return 170;
                case 1073741824:
                    return 175;
                case 33554432:
                    return 180;
                case 67108864:
                    return 170;
                case 134217728:
                    return 170;
                case 268435456:
                    return 180;
                case 536870912:
                    return 190;

                case 65:
                    return 40;
                case 4097:
                    return 110;
                case 8193:
                    return 120;
                case 32769:
                    return 130;
                case 32771:
                    return 140;
                case 32773:
                    return 150;
                case 65537:
                    return 160;
                // Any code not listed ranks 0, below every listed type.
                default:
                    return 0;
            }

        }


    }


    /// <summary>
    /// The implicit base constructor runs, so every FJ registration applies; only comparison
    /// differs.
    /// </summary>
    public class ThirtweenPokerTypeCheckerJiangXi : ThirtweenPokerTypeCheckerFJ
    {
        public ThirtweenPokerTypeCheckerJiangXi()
        {
        
        }

        /// <summary>
        /// Uses p1.type and p2.type unfolded, with this class's own getTypePKValue, which hides the
        /// base static table for calls made here. When the ranks are equal, only p1.type picks the
        /// tie-break path.
        /// </summary>
        public override int pk(PokerType p1, PokerType p2, IPokerAccount ps)
        {
            int pkValue1 = getTypePKValue(p1.type);
            int pkValue2 = getTypePKValue(p2.type);
            if (pkValue1 > pkValue2)
            {
                return 1;
            }
            if (pkValue1 < pkValue2)
            {
                return -1;
            }

            // For these types the first card's style decides first, and the lower style value
            // wins. For example, style 0 vs 2 returns 1. Equal styles fall through to index
            // comparison of all cards.
            if( p1.type == 2048 ||
                p1.type == 32768 ||
                p1.type == 32770 ||
                p1.type == 32772)
            {
                short style1 = Poker.getPokerStyle(p1.pokers[0]);
                short style2 = Poker.getPokerStyle(p2.pokers[0]);

                if( style1 < style2 )
                {
                    return 1;
                }
                if (style1 > style2)
                {
                    return -1;
                }
                //同花色比大小
                return pkNum(p1, p2, ps);
            }

            
            

            int tmp = 0;

            // Pair hands: indexes at positions 0–1 first, then indexes from position 2 on. If
            // still equal, power from position 2 on.
            if(p1.type == 8 || p1.type == 16 )
            {
                tmp = pkNum(p1, p2, ps, 0, 2);
                if (tmp != 0)
                {
                    return tmp;
                }

                tmp = pkNum(p1, p2, ps, 2, -1);
                if (tmp == 0)
                {
                    return pkPower(p1, p2, ps, 2, -1);
                }
                else
                {
                    return tmp;
                }
                
            }

            // Indexes at positions 0–3, then power at position 4 alone.
            if (p1.type == 32)
            {
                tmp = pkNum(p1, p2, ps, 0, 4);
                if (tmp != 0)
                {
                    return tmp;
                }

                tmp = pkPower(p1, p2, ps, 4, 5);
                return tmp;
            }
            else
            {
                // Every other type: all indexes, then all powers.
                tmp = pkNum(p1, p2, ps);
                if (tmp == 0)
                {
                    return pkPower(p1, p2, ps,0, -1);
                }
                else
                {
                    return tmp;
                }
            }
            
        }

        private int pkNum(PokerType p1, PokerType p2, IPokerAccount ps)
        {
            return pkNum(p1, p2, ps, 0, -1);
        }

        /// <summary>
        /// startIndex is inclusive. endIndex is an exclusive cap, and -1 means the shorter hand's
        /// length. For example, (2, -1) on two 5-card hands compares positions 2, 3 and 4.
        /// </summary>
        private int pkNum(PokerType p1, PokerType p2, IPokerAccount ps, int startIndex, int endIndex)
        {
            //按牌值对比
            int len = System.Math.Min(p2.pokers.Length, p1.pokers.Length);
            // A cap beyond the shorter length is clipped, so indexes never run past either array.
            if (endIndex > -1)
            {
                len = System.Math.Min(len, endIndex);
            }

            for (int i = startIndex; i < len; i++)
            {
                int pokerIndex1 = ps.getPokerIndex(p1.pokers[i]);
                int pokerIndex2 = ps.getPokerIndex(p2.pokers[i]);
                if (pokerIndex1 > pokerIndex2)
                {
                    return 1;
                }
                if (pokerIndex1 < pokerIndex2)
                {
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Same range rules as pkNum but compares getPokerPower values.
        /// </summary>
        private int pkPower(PokerType p1, PokerType p2, IPokerAccount ps, int startIndex, int endIndex)
        {
            int len = System.Math.Min(p2.pokers.Length, p1.pokers.Length);
            if (endIndex > -1)
            {
                len = System.Math.Min(len, endIndex);
            }

            for (int i = startIndex; i < len; i++)
            {
                int pokerIndex1 = ps.getPokerPower(p1.pokers[i]);
                int pokerIndex2 = ps.getPokerPower(p2.pokers[i]);
                if (pokerIndex1 > pokerIndex2)
                {
                    return 1;
                }
                if (pokerIndex1 < pokerIndex2)
                {
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Smaller table than the base. 514 ranks below 512, 256 and 516, and codes such as 1024,
        /// 16384 and 131072 fall to 0.
        /// </summary>
        protected int getTypePKValue( int checkType )
        {
            switch( checkType )
            {
                case 2:
                case 4:
                    return 1;
                case 8:
                case 16:
                    return 2;

                case 32:
                    return 3;
                case 64:
                case 128:
                    return 4;
                case 514:
                    return 5;
                case 512:
                case 256:
                    return 6;
                case 516:
                    return 6;
                case 2048:
                    return 7;
                case 4096:
                    return 9;
                case 8192:
                    return 10;
                case 32770:
                    return 12;
                case 32768:
                    return 12;
                case 32772:
                    return 12;
                default:
                    return 0;
            }
        }
    }



    /// <summary>
    /// Reduced rule set that replaces several pair and set checkers with plain CheckerPokerSame,
    /// and ranks hands exactly like FJ.
    /// </summary>
    public class ThirtweenPokerTypeCheckerSimpleFJ : AbstractPokerTypeChecker
    {
        public static AbstractPokerTypeChecker instance = new ThirtweenPokerTypeCheckerSimpleFJ();

        /// <summary>
        /// Identical to the FJ version: the first card, or 0 for null.
        /// </summary>
        protected override short getMinPokerCode(short[] pokers, int pokerType, IPokerAccount ps)
        { 
            if (pokers == null)
            {
                return 0;
            }
            return pokers[0];
        }

        /// <summary>
        /// Differs from FJ mainly in codes 8, 16, 32, 128 and 8192, which use CheckerPokerSame or
        /// other NdN counts. The three-card parts are plain straights without the fixed
        /// combination, and 1073741824 is not registered.
        /// </summary>
        public ThirtweenPokerTypeCheckerSimpleFJ()
        {
            regChecker(new CheckerPokerSingleMul(2, 3));

            regChecker(new CheckerPokerSame(8, 2));

            // Used only as the part checker of the 131072 hand below.
            CheckerPokerShunFixedLenthMul threeShun = new CheckerPokerShunFixedLenthMul(256,
                3, false, false);

            CheckerPokerSameStyle threeFlush = new CheckerPokerSameStyle(1024,
                3, 3);

            regChecker(new CheckerPokerSame(64,
                3));



            CheckerPokerShunFixedLenthMul threeFlushShun = new CheckerPokerShunFixedLenthMul(16384,
                3, true, false);

            regChecker(new CheckerPokerSingleMul(4,
                    5));

            regChecker(new CheckerPokerSame(16,
                2));

            regChecker(new CheckerPokerNdNMul(32,
                2, 1, 2, 1));

            regChecker(new CheckerPokerSame(128,
                3));

            CheckerPokerShunFixedLenthMul shun = new CheckerPokerShunFixedLenthMul(512,
                5, false, false);
            
            regChecker(new CheckerPokerShunFixedLenthDiLong(516,
                5, false, new PokerSort(2, false)));

            var shun2 = new CheckerPokerShunFixedLenthDiLong(514,
                5, false, false);
            regChecker(shun2);


            CheckerTypesOr shunOr = new CheckerTypesOr(512, new IPokerTypeChecker[] {
                shun,
                shun2 }
                , false);
            
            regChecker(shunOr);

            CheckerPokerSameStyle fiveFlush = new CheckerPokerSameStyle(2048,
                5, 5);
            regChecker(fiveFlush);

            regChecker(new CheckerPokerNdNMul(4096,
                3, 1, 2, 1));

            regChecker(new CheckerPokerSame(8192,
                4));


            CheckerPokerShunFixedLenthMul shun3 = new CheckerPokerShunFixedLenthMul(32768,
                5, true, false);

            regChecker(new CheckerPokerShunFixedLenthDiLong(32772,
                5, true, new PokerSort(2, false)));

            var shunDi = new CheckerPokerShunFixedLenthDiLong(32770,
                5, true, false);
            regChecker(shunDi);

            CheckerTypesOr flushShunOr = new CheckerTypesOr(32768,
                new IPokerTypeChecker[] { shunDi, shun3 }, false);
            regChecker(flushShunOr);


            regChecker(new CheckerPokerSame(65536,
                5));


            // As in FJ, each findAllMode assignment targets the checker most recently stored in
            // hu.
            CheckerMajiangHu hu = null;

            var card13 = new CheckerCountPoker(0, 13, 13);
            CheckerCondision count13 = new CheckerCondision(new IPokerTypeChecker[]{
                card13},
                null, null);

            regChecker(
            
                hu = new CheckerMajiangHu(131072,
                    new IPokerTypeChecker[]{shun2, shun}, threeShun, count13, true, true)
                );
            hu.findAllMode = CheckerMajiangHu.FindAllMode.findAllIntersection2;


            regChecker(
            
                hu = new CheckerMajiangHu(262144,
                    new IPokerTypeChecker[]{fiveFlush}, threeFlush, count13, true, true)
                );
            hu.findAllMode = CheckerMajiangHu.FindAllMode.findAllNoIntersection;

            regChecker(new CheckerPokerNdNMul(524288,
                2, 6, 1, 1));

            regChecker(new CheckerPokerNdNMul(1048576,
               3, 1, 2, 5));

            regChecker(new CheckerPokerNdNMul(2097152,
                3, 4, 1, 1));


            short[] diamond = PokerUtils.getStylePokers(1, new int[] {
                1,2,3,4,5,6,7,8,9,10,11,12,13
            });

            short[] club = PokerUtils.getStylePokers(3, new int[] {
                1,2,3,4,5,6,7,8,9,10,11,12,13
            });

            short[] heart = PokerUtils.getStylePokers(0, new int[] {
                1,2,3,4,5,6,7,8,9,10,11,12,13
            });

            short[] spades = PokerUtils.getStylePokers(2, new int[] {
                1,2,3,4,5,6,7,8,9,10,11,12,13
            });

            var colorOr = new CheckerTypesOr(4194304, new IPokerTypeChecker[] {
                    new CheckerPokerSpecified(4194304, 13, 13,
                    PokerUtils.mergePokers(diamond, club)),
                    new CheckerPokerSpecified(4194304, 13, 13,
                    PokerUtils.mergePokers(heart, spades)) }
            );
            regChecker(colorOr);


            CheckerPokerSame fourSame = new CheckerPokerSame(0,
                4);
            regChecker(
            
                new CheckerMajiangHu(33554432,
                    new IPokerTypeChecker[]{fourSame},
                    new CheckerPokerSingle(0), count13, true, true))

                ;

            regChecker(
            
                hu = new CheckerMajiangHu(67108864,
                    new IPokerTypeChecker[]{shunDi, shun3}
                    , threeFlushShun,  count13, true, true)

                );
            hu.findAllMode = CheckerMajiangHu.FindAllMode.findAllIntersection2;


            regChecker(
            
                new CheckerPokerShunFixedLenthMul(268435456,
                
                13, false, true))

                ;

            regChecker(
            
                new CheckerPokerShunFixedLenthMul(536870912,
                
                13,
                true, true))
                ;


            var tp1 = new CheckerPokerSameStyle(0,
                                5, 13);

            CheckerTypesAnd flushNdN;

            regChecker(
            
                flushNdN = new CheckerTypesAnd(2064, new IPokerTypeChecker[] {
                    tp1,
                    new CheckerPokerNdNMul(2064, 2, 1, 1, 3, true) }
                    )
                    )
                ;
            flushNdN.getLastMode = true;


            CheckerTypesAnd flushDoubleNdN; 
            regChecker(
            
                flushDoubleNdN = new CheckerTypesAnd(2080, new IPokerTypeChecker[] {
                    tp1,
                    new  CheckerPokerNdNMul(2080, 2, 2, 1, 1, true) }
                    )
                    )
                ;
            flushDoubleNdN.getLastMode = true;
        }


        /// <summary>
        /// Delegates to the shared FJ instance, including its pkColorMode and in-place sorting.
        /// </summary>
        public override int pk(PokerType p1, PokerType p2, IPokerAccount ps)
        {
            return ThirtweenPokerTypeCheckerFJ.instance.pk(p1, p2, ps);
        }
    }
}

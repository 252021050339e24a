/*
 * Builds a mahjong rule set by registering checkers in the constructor. The order runs from
 * partial groups and melds, through the normal win, ready forms and special wins, to a final
 * splitter that cuts a hand into any groups. A few small checkers (triplet, three-run, pair) are
 * created once and shared as parts of the compound win checkers. Ranking is disabled: pk always
 * returns 0, and the minimum code is simply the array's first element.
 */
using com.priravo.game.poker.core;
using UnityEngine;
using com.priravo.game.poker.core.checks;
using com.priravo.game.poker;

namespace com.priravo.game.poker.majiang
{
    public class MajiangTypeChecker : AbstractPokerTypeChecker
    {

        /// <summary>
        /// Subclasses such as WanNianMajiangTypeChecker run this constructor first, so everything
        /// registered here is also in their lists, ahead of their own checkers.
        /// </summary>
        public static readonly MajiangTypeChecker instance = new MajiangTypeChecker();

        public MajiangTypeChecker()
        {
            regChecker(new CheckerPokerSingle(MajiangType.DAN));

            // Kept in a variable because the same jia instance is reused as the extra part of the
            // ting checker and inside the final splitter.
            CheckerPokerJia jia = new CheckerPokerJia(MajiangType.JIA, 2, true);
            regChecker(jia);

            regChecker(new CheckerPokerShunFixedLenth(MajiangType.BIAN, 2, true));
            regChecker(new CheckerPokerSameNumSameStyle(MajiangType.DUI, 2, false, true));
            regChecker(new CheckerPokerSameNumSameStyle(MajiangType.M3, 3, false, true));
            regChecker(new CheckerPokerSameNumSameStyle(MajiangType.M4, 4, false, true));
            regChecker(new CheckerPokerShunFixedLenth(MajiangType.SHUN3, 3, true));

            // These are new instances, separate from the registered triplet and run above. They
            // serve only as building blocks of compound checkers.
            CheckerPokerSameNumSameStyle sameNum = new CheckerPokerSameNumSameStyle(MajiangType.M3, 3, false, true);
            CheckerPokerShunFixedLenth shun3 = new CheckerPokerShunFixedLenth(MajiangType.SHUN3, 3, true);

            IPokerTypeChecker[] hus = new IPokerTypeChecker[] { sameNum, shun3 };

            CheckerPokerSameNumSameStyle dui = new CheckerPokerSameNumSameStyle(MajiangType.DUI, 2, false, true);

            // Standard win, composed from triplets or three-runs as groups and the pair checker as
            // the remaining part.
            CheckerMajiangHu normalHu = new CheckerMajiangHu(MajiangType.HU, hus, dui);

            regChecker(normalHu);

            // The ready check wraps normalHu and uses jia as its extra part. Its condition nests
            // two alternatives: a triplet plus exactly two CODE_FENG_ZHONG, or exactly two
            // CODE_FENG_ZHONG plus one tile from the codes Poker.getPokerCode(1,0) and (9,0).
            CheckerMajiangHu ting = new CheckerMajiangHu(MajiangType.TING, new IPokerTypeChecker[] { normalHu }, jia, new CheckerCondision(new IPokerTypeChecker[] {
                new CheckerCondision(null,new IPokerTypeChecker[]{
                    new CheckerPokerSameNumSameStyle(MajiangType.M3, 3, false, true),
                    new CheckerPokerSpecified(0, 2,2,new short[]{Majiang.CODE_FENG_ZHONG})
                },null),
                new CheckerCondision(null,new IPokerTypeChecker[]{
                    new CheckerPokerSpecified(0, 2,2,new short[]{Majiang.CODE_FENG_ZHONG}),
                    new CheckerPokerSpecified(0, 1,1,new short[]{Poker.getPokerCode(1,0),Poker.getPokerCode(9,0)},true,false)
                },null)
            }, null, null));


            regChecker(ting);

            // DA_TING joins a one-tile any-tile checker with the ting checker through
            // CheckerPokerSliceAB.
            CheckerPokerSliceAB ding258J = new CheckerPokerSliceAB(MajiangType.DA_TING, new CheckerAnyPoker(0, 1), ting, true, false);

            regChecker(ding258J);

            // 13 codes: values 1 and 9 in styles 0, 1 and 2, plus the seven honours. lanZi below
            // holds only the seven honours.
            short[] lanJiu = new short[] {
                Poker.getPokerCode(1,0),Poker.getPokerCode(1,1),Poker.getPokerCode(1,2),
                Poker.getPokerCode(9,0),Poker.getPokerCode(9,1),Poker.getPokerCode(9,2),
                Majiang.CODE_FENG_DONG,Majiang.CODE_FENG_NAN,Majiang.CODE_FENG_XI,Majiang.CODE_FENG_BEI,Majiang.CODE_FENG_ZHONG,Majiang.CODE_FENG_FA,Majiang.CODE_FENG_BAI//字
            };

            short[] lanZi = new short[]{
                Majiang.CODE_FENG_DONG,Majiang.CODE_FENG_NAN,Majiang.CODE_FENG_XI,Majiang.CODE_FENG_BEI,Majiang.CODE_FENG_ZHONG,Majiang.CODE_FENG_FA,Majiang.CODE_FENG_BAI//字
            };

            // Minimum and maximum are both 14, so the whole hand must be 14 tiles taken from
            // lanJiu.
            CheckerPokerSpecified lanHuQi= new CheckerPokerSpecified(0,14,14,lanJiu,true,true);

            // HU_131 combines 12 arbitrary tiles with a pair. lanHuQi sits in the condition's
            // first slot and a CheckerPokerNdN in its third.
            CheckerMajiangHu lan7Hu = new CheckerMajiangHu(MajiangType.HU_131, new IPokerTypeChecker[] { new CheckerAnyPoker(0,12) }, dui, new CheckerCondision(
                new IPokerTypeChecker[] {
                    lanHuQi
                }, null, new IPokerTypeChecker[] {
                    new CheckerPokerNdN ( 0, 2, 1, 2, 1)
                })
            );

            regChecker(lan7Hu);


            CheckerPokerNdN pennn = new CheckerPokerNdN(MajiangType.HU_7DUI, 2, 6, 2, 1);

            regChecker(pennn);

            CheckerPokerNdN doubleTimepennn;

            regChecker(doubleTimepennn = new CheckerPokerNdN(MajiangType.HU_LONG_7DUI, 4, 1, 2, 5));

            // Clears the three X-tile mode flags on both seven-pairs checkers. pennn was
            // registered before its flags were cleared, but the registered object is this same
            // instance, so the cleared flags apply when it runs.
            doubleTimepennn.allowAllXPokerMode = false;
            doubleTimepennn.allowXPokerMode = false;
            doubleTimepennn.daiAllowXPokerMode = false;

            pennn.allowAllXPokerMode = false;
            pennn.allowXPokerMode = false;
            pennn.daiAllowXPokerMode = false;


            // Fourteen tiles of one style. Shared by the three full-suit wins below.
            CheckerCondision qys = new CheckerCondision(new IPokerTypeChecker[] { new CheckerPokerSameStyle(0, 14, 14) }, null, null);

            // Triplets only plus a pair, with all 14 tiles drawn from the honours.
            regChecker(new CheckerMajiangHu(MajiangType.HU_FYS, new IPokerTypeChecker[] { sameNum }, dui, new CheckerCondision(new IPokerTypeChecker[] { new CheckerPokerSpecified(0, 14, 14, lanZi, true, true) }, null, null)));

            regChecker(new CheckerMajiangHu(MajiangType.HU_QYS, hus, dui, qys));

            regChecker(new CheckerMajiangHu(MajiangType.HU_HYS, hus, dui, new CheckerCondision(new IPokerTypeChecker[] { new CheckerCountPokerStyle(0, 0, 2, 2), new CheckerCountPokerStyle(0, 8, 1, 1) }, null, null)));

            // Triplets only plus a pair. The condition just requires 14 tiles.
            regChecker(new CheckerMajiangHu(MajiangType.HU_PENGPENG, new IPokerTypeChecker[] { sameNum }, dui, new CheckerCondision(new IPokerTypeChecker[] { new CheckerAnyPoker(0, 14) }, null, null)));

            // The OR-ed type makes a match report both full-suit and seven-pairs flags.
            regChecker(new CheckerMajiangHu(MajiangType.HU_QYS | MajiangType.HU_7DUI, new IPokerTypeChecker[] { pennn }, null, qys));

            regChecker(new CheckerMajiangHu(MajiangType.HU_QYS | MajiangType.HU_LONG_7DUI, new IPokerTypeChecker[] { doubleTimepennn }, null, qys));


            // Fixed lists: three of each dragon here, and a pair of each dragon on the next line.
            regChecker(new CheckerPokerCombination(MajiangType.HU14_LATER_D3Y, new short[] { Majiang.CODE_FENG_ZHONG, Majiang.CODE_FENG_ZHONG, Majiang.CODE_FENG_ZHONG,Majiang.CODE_FENG_FA, Majiang.CODE_FENG_FA, Majiang.CODE_FENG_FA, Majiang.CODE_FENG_BAI, Majiang.CODE_FENG_BAI, Majiang.CODE_FENG_BAI}));

            regChecker(new CheckerPokerCombination(MajiangType.HU14_LATER_X3Y, new short[] { Majiang.CODE_FENG_ZHONG, Majiang.CODE_FENG_ZHONG,Majiang.CODE_FENG_FA, Majiang.CODE_FENG_FA, Majiang.CODE_FENG_BAI, Majiang.CODE_FENG_BAI}));
            regChecker(new CheckerPokerShunFixedLenth(MajiangType.HU_LONG, 9, true));

            // The lanJiu checker (1 to 14 tiles) goes in the condition's third slot, not the first
            // as in the full-suit win.
            regChecker(new CheckerMajiangHu(MajiangType.HU_DUAN_YAO, hus, dui, new CheckerCondision(null,null, new IPokerTypeChecker[] { new CheckerPokerSpecified(0,1,14,lanJiu,true,true) })));


            // Registered last with type 0. It tries group checkers from largest to smallest and
            // ends with any single tile typed DAN, so a leftover tile can still be tagged.
            CheckerSlicePokerType all = new CheckerSlicePokerType(0, new IPokerTypeChecker[]
            {
                new CheckerPokerSameNumSameStyle(MajiangType.M4, 4, false, true),
                sameNum,
                shun3,
                new CheckerPokerSameNumSameStyle(MajiangType.DUI, 2, false, true),
                new CheckerPokerShunFixedLenth(MajiangType.BIAN, 2, true),
                jia,
                new CheckerAnyPoker(MajiangType.DAN,1)
            }, false);

            regChecker(all);
        }

        /// <summary>
        /// Returns the first element, so an empty array throws IndexOutOfRangeException.
        /// </summary>
        protected override short getMinPokerCode(short[] pokers, int pokerType, IPokerAccount ps)
        {
            return pokers[0];
        }

        /// <summary>
        /// Always 0, so no two results ever rank above one another.
        /// </summary>
        public override int pk(PokerType p1, PokerType p2, IPokerAccount ps)
        {
            return (0);
        }

    }
}

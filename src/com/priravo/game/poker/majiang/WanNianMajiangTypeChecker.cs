/*
 * Extends MajiangTypeChecker, so the base constructor first registers its whole set, and this
 * constructor then appends more. The additions are part and meld checkers, three-wind and
 * three-dragon combinations, a standard win that accepts those combinations as melds, lan hands
 * and an all-honours hand.
 */
using com.priravo.game.poker.core;
using UnityEngine;
using com.priravo.game.poker.core.checks;

namespace com.priravo.game.poker.majiang
{
    public class WanNianMajiangTypeChecker : MajiangTypeChecker
    {

        public static readonly WanNianMajiangTypeChecker instance = new WanNianMajiangTypeChecker();

        public WanNianMajiangTypeChecker()
        {
            // The base list already holds equivalent single, jia, edge, pair, triplet and quad
            // checkers. These are further instances placed after them.
            regChecker(new CheckerPokerSingle(MajiangType.DAN));

            CheckerPokerJia jia = new CheckerPokerJia(MajiangType.JIA, 2, true);
            regChecker(jia);

            CheckerPokerShunFixedLenth ptongbian;
            regChecker(ptongbian =new CheckerPokerShunFixedLenth(MajiangType.BIAN, 2, true));
            CheckerPokerSameNumSameStyle dui;
            regChecker(dui=new CheckerPokerSameNumSameStyle(MajiangType.DUI, 2, false, true));
            regChecker(new CheckerPokerSameNumSameStyle(MajiangType.M3, 3, false, true));
            regChecker(new CheckerPokerSameNumSameStyle(MajiangType.M4, 4, false, true));

            // Four three-wind sets, each leaving out one of the four winds, all typed HU_K5X. Only
            // combinationD is registered by itself; the other three appear only inside hus.
            CheckerPokerCombination combinationD = new CheckerPokerCombination(MajiangType.HU_K5X, new short[]
            {
                Majiang.CODE_FENG_DONG,Majiang.CODE_FENG_NAN,Majiang.CODE_FENG_XI
            });

            CheckerPokerCombination combinationB = new CheckerPokerCombination(MajiangType.HU_K5X, new short[]
            {
                Majiang.CODE_FENG_DONG,Majiang.CODE_FENG_NAN,Majiang.CODE_FENG_BEI
            });

            CheckerPokerCombination combinationX = new CheckerPokerCombination(MajiangType.HU_K5X, new short[]
            {
                Majiang.CODE_FENG_DONG,Majiang.CODE_FENG_XI,Majiang.CODE_FENG_BEI
            });

            CheckerPokerCombination combinationN = new CheckerPokerCombination(MajiangType.HU_K5X, new short[]
            {
                Majiang.CODE_FENG_NAN,Majiang.CODE_FENG_XI,Majiang.CODE_FENG_BEI
            });

            regChecker(combinationD);
            // The three dragons as one set, typed HU14_LATER_D3Y. It is registered alone and also
            // used in hus.
            CheckerPokerCombination combinationF = new CheckerPokerCombination(MajiangType.HU14_LATER_D3Y, new short[]
           {
                Majiang.CODE_FENG_ZHONG,Majiang.CODE_FENG_FA,Majiang.CODE_FENG_BAI
           });
            regChecker(combinationF);

            CheckerPokerSameNumSameStyle sameNum = new CheckerPokerSameNumSameStyle(MajiangType.M3, 3, false, true);
            CheckerPokerShunFixedLenth shun3 = new CheckerPokerShunFixedLenth(MajiangType.SHUN3, 3, true);

            // So this standard win may count any three distinct winds, or the three dragons, as a
            // meld next to triplets and runs.
            IPokerTypeChecker[] hus = new IPokerTypeChecker[] {
                combinationD, combinationB,combinationX,combinationN,combinationF,
                sameNum, shun3 };

            CheckerPokerSameNumSameStyle dui2 = new CheckerPokerSameNumSameStyle(MajiangType.DUI, 2, false, true);

            // Has no condition argument, unlike the gated win in QKBDMajiangHuChecker.
            CheckerMajiangHu normalHu = new CheckerMajiangHu(MajiangType.HU, hus, dui2);


            regChecker(normalHu);

            CheckerLanHu lan7Hu = new CheckerLanHu(MajiangType.HU_LAN, 3,true,14);

            regChecker(lan7Hu);

            short[] lanZi = new short[]{
                Majiang.CODE_FENG_DONG,Majiang.CODE_FENG_NAN,Majiang.CODE_FENG_XI,Majiang.CODE_FENG_BEI,Majiang.CODE_FENG_ZHONG,Majiang.CODE_FENG_FA,Majiang.CODE_FENG_BAI//字
            };



            // Type 0, because it only serves as the condition requiring all seven honours inside
            // the lan hand.
            CheckerPokerCombination lanHuQi = new CheckerPokerCombination(0, lanZi);

            CheckerMajiangHu lan7Huz = new CheckerMajiangHu(MajiangType.HU_LAN_7XIN, new IPokerTypeChecker[]
            {
                lan7Hu
            }, null, new CheckerCondision(new IPokerTypeChecker[]
            {
                lanHuQi
            },null,null));

            regChecker(lan7Huz);


            // Fourteen tiles, all honours, reported as HU_ALL_FENG, whose value 1025 is HU|1.
            CheckerPokerSpecified twolan7 = new CheckerPokerSpecified(MajiangType.HU_ALL_FENG, 14, 14, lanZi, true, true);

            regChecker(twolan7);

        }

        /// <summary>
        /// Same first-element rule as the base, so empty input throws.
        /// </summary>
        protected override short getMinPokerCode(short[] pokers, int pokerType, IPokerAccount ps)
        {
            return pokers[0];
        }

        public override int pk(PokerType p1, PokerType p2, IPokerAccount ps)
        {
            return (0);
        }

    }
}

/*
 * A smaller rule set with only two wins, a standard hand and seven pairs. Both carry the same
 * at-most-two-suits condition, so a hand spanning three suits matches neither. Ranking is disabled
 * as in MajiangTypeChecker.
 */
using com.priravo.game.poker.core;
using UnityEngine;
using com.priravo.game.poker.core.checks;

namespace com.priravo.game.poker.majiang
{
    public class QKBDMajiangHuChecker : AbstractPokerTypeChecker
    {

        public static readonly QKBDMajiangHuChecker instance = new QKBDMajiangHuChecker();

        public QKBDMajiangHuChecker()
        {

            // At most two suits, honours (style bit 8) not counted: 缺一门.
            CheckerCondision checkDuibuyao = new CheckerCondision(new IPokerTypeChecker[] { new CheckerCountPokerStyle(0, 8, 0, 2) }, null, null);

            CheckerPokerSameNumSameStyle sameNum = new CheckerPokerSameNumSameStyle(MajiangType.M3, 3, false, true);
            CheckerPokerShunFixedLenth shun3 = new CheckerPokerShunFixedLenth(MajiangType.SHUN3, 3, true);

            IPokerTypeChecker[] hus = new IPokerTypeChecker[] { sameNum, shun3 };

            CheckerPokerSameNumSameStyle dui = new CheckerPokerSameNumSameStyle(MajiangType.DUI, 2, false, true);

            // Same standard-win shape as in MajiangTypeChecker, but gated by checkDuibuyao.
            CheckerMajiangHu normalHu = new CheckerMajiangHu(MajiangType.HU, hus, dui,checkDuibuyao);

            regChecker(normalHu);


            // Not registered on its own. It is the extra part of hu7dui, whose group checker is
            // the pair checker.
            CheckerPokerNdN pennn = new CheckerPokerNdN(MajiangType.HU_7DUI, 2, 5, 2, 1);

            CheckerMajiangHu hu7dui = new CheckerMajiangHu(MajiangType.HU_7DUI, new IPokerTypeChecker[] { dui }, pennn, checkDuibuyao);

            regChecker(hu7dui);
        }

        /// <summary>
        /// Empty input throws, since element 0 is read unchecked.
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

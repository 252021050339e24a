/*
 * Extends the Fujian checker with 3-card straight, flush and straight-flush types, and changes how
 * hands are compared. The constructor registers the extra checkers through regChecker. pk passes
 * both hands through kickersDown before handing them to the base comparison. kickersDown keeps the
 * paired cards first and moves the leftover single cards to the end, strongest first. This lets
 * the base pk meet the kickers in descending order.
 */
using System;
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;
using com.priravo.game.poker.thirtween.fujian1.core;

namespace com.priravo.game.poker.thirtween.core
{
    /// <summary>
    /// The base 13-water checker: the Fujian types plus the 3-card straight (256), flush (1024)
    /// and straight flush (16384).
    /// </summary>
    public class ThirtweenPokerTypeChecker : ThirtweenPokerTypeCheckerFJ
    {
        public static new AbstractPokerTypeChecker instance = new ThirtweenPokerTypeChecker();

        public ThirtweenPokerTypeChecker()
        {
            // A fixed three-card set built from Poker.getPokerCode with ranks 2, 3 and 1. It is
            // accepted as an alternative to the ordinary 3-card run check below.
            IPokerTypeChecker a23 = new CheckerPokerCombination(256, new short[] {
                Poker.getPokerCode(2, 0), Poker.getPokerCode(3, 0), Poker.getPokerCode(1, 0) }, 1);
            regChecker(new CheckerTypesOr(256, new IPokerTypeChecker[] {
                new CheckerPokerShunFixedLenthMul(256, 3, false, false), a23 }));
            regChecker(new CheckerPokerSameStyle(1024, 3, 3));
            regChecker(new CheckerTypesOr(16384, new IPokerTypeChecker[] {
                new CheckerPokerShunFixedLenthMul(16384, 3, true, false),
                new CheckerPokerCombination(256, new short[] {
                    Poker.getPokerCode(2, 0), Poker.getPokerCode(3, 0), Poker.getPokerCode(1, 0) }, 3) }));
        }

        /// <summary>
        /// As the Fujian pk, with the kickers after the pairs compared from high to low.
        /// </summary>
        public override int pk(PokerType p1, PokerType p2, IPokerAccount ps)
        {
            return base.pk(kickersDown(p1, ps), kickersDown(p2, ps), ps);
        }

        private static PokerType kickersDown(PokerType p, IPokerAccount ps)
        {
            // 8, 16 and 32 are the pair types and 8192 is TYPE_TIEZHI. Every other type is
            // returned as it is.
            if (p.type != 8 && p.type != 16 && p.type != 32 && p.type != 8192)
            {
                return p;
            }
            short[] rest = PokerUtils.mergePokers(p.pokers, null);
            PokerType pair;
            CheckerPokerSame pairChecker = new CheckerPokerSame(8, 2);
            // Strips one pair at a time until no pair is left. For example, 5,5,9,9,K leaves only
            // K, and 5,5,A,3,2 leaves A,3,2.
            while ((pair = pairChecker.check(rest, ps)) != null)
            {
                rest = PokerUtils.getSubPokers(rest, pair.pokers);
            }
            // Descending by getPokerPower, so the highest single card comes first.
            Array.Sort(rest, (a, b) => ps.getPokerPower(b) - ps.getPokerPower(a));
            PokerType copy = new PokerType();
            copy.type = p.type;
            // A new PokerType is built so the caller's hand is left untouched. It holds the paired
            // cards in their original order, followed by the sorted singles.
            copy.pokers = PokerUtils.mergePokers(PokerUtils.getSubPokers(p.pokers, rest), rest);
            return copy;
        }
    }
}

/*
 * Registers the Dou Dizhu play types with the shared checker base and supplies the card each play
 * is ranked by. The constructor adds one checker per DDZPokerType code, with the card counts each
 * type needs. getMinPokerCode picks the key for a recognised play. pk returns 0 for every pair of
 * plays.
 */
namespace com.priravo.game.poker.ddz.core
{
	using com.priravo.game.poker.core;
	using com.priravo.game.poker.core.checks;
	using com.priravo.utils;

	public class DDZPokerTypeChecker : AbstractPokerTypeChecker
	{
		public static readonly DDZPokerTypeChecker instance = new DDZPokerTypeChecker();

		public DDZPokerTypeChecker()
		{
			// Straights need at least 5 cards. Four with two is registered twice, as a 6-card and
			// an 8-card checker under separate codes.
			regChecker(new CheckerPokerSingle(DDZPokerType.SINGLE));
			regChecker(new CheckerPokerSame(DDZPokerType.DUI, 2));
			regChecker(new CheckerPokerSame(DDZPokerType.POKER3, 3));
			regChecker(new CheckerPoker3d1(DDZPokerType.POKER3_1));
			regChecker(new CheckerPoker3d2(DDZPokerType.POKER3_1DUI));
			regChecker(new CheckerPokerShunMul(DDZPokerType.SHUN_2, 2));
			regChecker(new CheckerPokerShunMul(DDZPokerType.SHUN_3, 3));
			regChecker(new CheckerPokerShun3d1(DDZPokerType.SHUN_3D1));
			regChecker(new CheckerPokerShun3d2(DDZPokerType.SHUN_3D1_DUI));
			regChecker(new CheckerPokerShun(DDZPokerType.SHUN, 5, false));
			regChecker(new CheckerPoker4d2(DDZPokerType.POKER4_2, 6));
			regChecker(new CheckerPoker4d2(DDZPokerType.POKER4_2DUI, 8));
			regChecker(new CheckerPokerSame(DDZPokerType.POKER4, 4));//炸弹
			regChecker(new CheckerPokerWangZha(DDZPokerType.DUI_WANG));//王炸
		}

		protected override short getMinPokerCode(short[] pokers, int pokerType, IPokerAccount ps)
		{
			if (pokers == null)
			{
				return 0;
			}
			// Runs use their lowest card found through the passed IPokerAccount, grouped by 1, 2
			// or 3; other types use slot 0. DDZCore.getMinPokerCode does the same with sorter3toA.
			if (pokerType == DDZPokerType.SHUN)
			{
				return PokerUtils.getShunMinPokerCode(pokers, ps);
			}
			else if (pokerType == DDZPokerType.SHUN_2)
			{
				return PokerUtils.getShunMulMinPokerCode(pokers, ps, 2);
			}
			else if (pokerType == DDZPokerType.SHUN_3)
			{
				return PokerUtils.getShunMulMinPokerCode(pokers, ps, 3);
			}
			else if (pokerType == DDZPokerType.SHUN_3D1)
			{
				return PokerUtils.getShunMulMinPokerCode(pokers, ps, 3);
			}
			else if (pokerType == DDZPokerType.SHUN_3D1_DUI)
			{
				return PokerUtils.getShunMulMinPokerCode(pokers, ps, 3);
			}
			else
			{
				return pokers[0];
			}
		}

		public override int pk(PokerType p1, PokerType p2, IPokerAccount ps)
		{
			return 0;
		}
	}
}

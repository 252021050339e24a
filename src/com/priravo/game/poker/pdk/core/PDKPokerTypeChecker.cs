/*
 * Sets up PDK card-type recognition by registering one checker for each play type with the checker
 * base. It also supplies how to find the key card of a matched type. Straight types find their
 * starting card through PokerUtils with the matching group size. Every other type uses the first
 * card of the array.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;
namespace com.priravo.game.poker.pdk.core {
		public class PDKPokerTypeChecker : AbstractPokerTypeChecker {
		public static readonly PDKPokerTypeChecker instance = new PDKPokerTypeChecker();

		public PDKPokerTypeChecker() {
			regChecker(new CheckerPokerSingle(PDKPokerType.SINGLE));
			regChecker(new CheckerPokerSame(PDKPokerType.DUI, 2));
			regChecker(new CheckerPokerSame(PDKPokerType.POKER3, 3));
			regChecker(new CheckerPoker3d1(PDKPokerType.POKER3_1));
			regChecker(new CheckerPokerNdN(PDKPokerType.POKER3_2, 3, 1, 1, 2));
			regChecker(new CheckerPokerShunMul(PDKPokerType.SHUN_2, 2, 4));
			regChecker(new CheckerPokerShunMul(PDKPokerType.SHUN_3, 3));
			regChecker(new CheckerPokerShunNdN(PDKPokerType.SHUN_3D2, 3, 2, 2, 2));

			// Kept in a local so that setAllowDaiAnyPice can be applied after registering.
			CheckerPokerShunNdN t;
			regChecker(t = new CheckerPokerShunNdN(PDKPokerType.SHUN_3DN, 3, 2, 1, 2));
			t.setAllowDaiAnyPice(1);

			regChecker(new CheckerPokerShun(PDKPokerType.SHUN, 5, false));

			regChecker(new CheckerPokerSame(PDKPokerType.POKER4, 4));
			regChecker(new CheckerPokerWangZha(PDKPokerType.DUI_WANG));
		}


		protected override short getMinPokerCode(short[] pokers, int pokerType, IPokerAccount ps) {
			if (pokers == null) {
				return 0;
			}
			if (pokerType == PDKPokerType.SHUN) {
				return PokerUtils.getShunMinPokerCode(pokers, ps);
			} else if (pokerType == PDKPokerType.SHUN_2) {
				return PokerUtils.getShunMulMinPokerCode(pokers, ps, 2);
			} else if (pokerType == PDKPokerType.SHUN_3) {
				return PokerUtils.getShunMulMinPokerCode(pokers, ps, 3);
			} else if (pokerType == PDKPokerType.SHUN_3DN) {
				return PokerUtils.getShunMulMinPokerCode(pokers, ps, 3);
			} else if (pokerType == PDKPokerType.SHUN_3D2) {
				return PokerUtils.getShunMulMinPokerCode(pokers, ps, 3);
			} 
			return pokers[0];


		}

		public override int pk(PokerType p1, PokerType p2, IPokerAccount ps) {
			return 0;
		}
	}
}

/*
 * IPokerAccount maps cards to power, index and code, and answers shun index and Xpoker queries.
 * IPokerTypeChecker finds one type in sorted cards, optionally bounded by a minimum card code and
 * card totals. IPokerTypeCheckerMul returns several types, and IMajiangHuChecker exposes a
 * checker.
 */
namespace com.priravo.game.poker.core {
	public interface IMajiangHuChecker {
		AbstractPokerTypeChecker getChecker();
	}

	public interface IPokerAccount {
		int getPokerPower(short poker);
		int getPokerIndex(short poker);
		short getPokerCodeByIndex(int index);
		int getShunEndIndex();
		int getShunStartIndex();
		short[] getPokerX();
		short[] getXPokers(short[] pokers, short type);
		bool isSame(short poker1, short poker2);
		bool isXpoker(short poker);
	}

	public interface IPokerTypeChecker {
		int getPokerType();
		PokerType check(short[] sortedPokers, IPokerAccount ps);
		PokerType check(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPockerTotal, int minPokerTotal);
	}

	public interface IPokerTypeCheckerMul : IPokerTypeChecker {
		PokerType[] checkMul(short[] sortedPokers, IPokerAccount ps);
		PokerType[] checkMul(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPockerTotal, int minPokerTotal);
	}
}

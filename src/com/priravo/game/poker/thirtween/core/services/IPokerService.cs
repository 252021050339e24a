/*
 * A poker service takes a card list, then findNext returns the next PokerType found for a given
 * checker.
 */
namespace com.priravo.game.poker.thirtween.core.services {
	public interface IPokerService {
		int getPokerServiceType();
		void setPokerList(short[] pokers);
		com.priravo.game.poker.core.PokerType findNext(com.priravo.game.poker.core.AbstractPokerTypeChecker checker);
	}
}

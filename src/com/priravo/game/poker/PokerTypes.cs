/*
 * Declares poker list hooks named for before and after setting cards, placing a cell, and
 * clearing. Also declares a poker-type selection interface and the layouts a poker cell can take.
 */
using UnityEngine;

namespace com.priravo.game.poker {
	public interface IPokerListAnimExtend {
		void onSetPokersBefore(short[] pokers, short[] oldPokers);
		void onSetPokersLater(short[] pokers);
		void onSetCellLocation(AbstractPokerCell cell, RectTransform rt, bool foceFly);
		void onClear();
	}

	public interface IPokerTypeListSelection {
		void setPokerTypeSelection(com.priravo.game.poker.core.PokerType selection);
		com.priravo.game.poker.core.PokerType getSelectPokerType();
	}

	public enum PokerCellType {
		/// <summary>
		/// none, NONE and None all share the value 0, so they compare equal.
		/// </summary>
		none = 0,
		NONE = 0,
		None = 0,
		Stand = 1,
		Hand = 2,
		DiscardTop = 3,
		DiscardBottom = 4,
		DiscardLeft = 5,
		DiscardRight = 6,
		OpenTop = 7,
		OpenBottom = 8,
		OpenLeft = 9,
		OpenRight = 10,
		Panel = 11,
	}
}

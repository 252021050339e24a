/*
 * Holds the latest call-score, doubling and game-stat messages of a PDK hand in one shared
 * instance, and derives values from them. Each setter replaces its message and raises its event,
 * so subscribers re-read the getters. While a message is absent, the getters return 0, -1 or null.
 * setPdkGameData also updates the static PDKSorter.xPoker, so card ordering follows the current
 * hand.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.message;
using com.priravo.game.poker.pdk.core;
using com.priravo.game.poker.pdk.message;

namespace com.priravo.game.poker.pdk {
		public class GamePdk {
		public static GamePdk instance = new GamePdk();
		protected int banker;
		private MsgPokerPdkGameStat pdkGameData;
		private MsgPokerPdkJiaoFen jiaoFenMsg;
		private MsgPokerPdkJiaBei jiaBeiMsg;

		public delegate void OnPdkDataChange();

		public event OnPdkDataChange onPdkDataChange;

		public event OnJiaoFen onJiaoFen;

		public event OnJiaBei onJiaBei;

		public delegate void OnJiaoFen(int fen, int userID);

		public delegate void OnJiaBei(int playerSeatIndex);

		private void dispatchOnPdkDataChange() {
			if (onPdkDataChange != null) {
				onPdkDataChange();
			}
		}

		/// <summary>
		/// Fires only while a call-score message is held, so setJiaoFen(null) from reset raises no
		/// event.
		/// </summary>
		private void dispatchOnJiaoFen() {
			if (onJiaoFen != null && jiaoFenMsg != null) {
				onJiaoFen(jiaoFenMsg.fen, jiaoFenMsg.userID);
			}
		}

		private void dispatchOnJiaBei(int playerSeatIndex) {
			if (onJiaBei != null) {
				onJiaBei(playerSeatIndex);
			}
		}


		/// <summary>
		/// Copies the local seat's cards into a new array before sorting, so the stored message
		/// keeps its order. Returns null when that seat has no cards.
		/// </summary>
		public short[] getMyPokers() {
			int mySeatIndex = GameTable.instance.getMySeatIndex();

			MsgPokerUpdatePokers pokerMsg = GamePokerData.getCurrent().getSeatPokers(mySeatIndex);

			if (pokerMsg != null && pokerMsg.getPokers() != null && pokerMsg.getPokers().Length > 0) {
				short[] pokers = new short[pokerMsg.getPokers().Length];
				System.Array.ConstrainedCopy(pokerMsg.getPokers(), 0, pokers, 0, pokers.Length);
				Poker.sort(pokers, DDZSorter.sorterAto3);
				return pokers;
			}

			return null;
		}

		public void reset() {
			setJiaoFen(null);
			setPdkGameData(null);
			setJiaBei(null);
		}

		public int getCurrentMaxJiaoFen() {
			if (jiaoFenMsg != null) {
				return jiaoFenMsg.fen;
			} else {
				return 0;
			}
		}

		public short[] getBottomPokers() {
			if (pdkGameData != null) {
				return pdkGameData.bottomPokers;
			} else {
				return null;
			}
		}

		public int getDiZhuSeatIndex() {
			if (pdkGameData != null) {
				return pdkGameData.diZhuSeatIndex;
			}
			return -1;
		}

		public int getCurrentBeiShu() {
			if (pdkGameData != null) {
				// The multiple is the doubling count times the highest call; for example, beiShu 2
				// and maxJiaoFen 3 give 6.
				return pdkGameData.beiShu * pdkGameData.maxJiaoFen;
			} else {
				return 0;
			}
		}

		public int getDizhuMoney() {
			if (pdkGameData != null) {
				return pdkGameData.diZhuMoney;
			}
			return 0;
		}

		public int getJiaBeiStat() {
			if (jiaBeiMsg != null) {
				return jiaBeiMsg.jiaBeiStat;
			}
			return -1;
		}

		/// <summary>
		/// 倍数未定返回 -1
		/// </summary>
		public int getJiaBei(int seatIndex) {
			if (jiaBeiMsg != null) {
				// Bit seatIndex of jiaBeiStat marks a seat still undecided. Example: stat 2
				// (binary 10) gives -1 for seat 1, and gives playerBeiShu[0] for seat 0 if the
				// array is long enough.
				if ((jiaBeiMsg.jiaBeiStat & (1 << seatIndex)) == 0 && jiaBeiMsg.playerBeiShu.Length > seatIndex) {
					return jiaBeiMsg.playerBeiShu[seatIndex];
				}
			}
			return -1;
		}

		public void setPdkGameData(MsgPokerPdkGameStat msg) {
			pdkGameData = msg;
			if (pdkGameData != null) {
				// A negative value clears xPoker. A null message leaves the previous xPoker in
				// place but still raises the change event.
				if (pdkGameData.getXPoker < 0) {
					PDKSorter.xPoker = null;
				} else {
					PDKSorter.xPoker = new short[] { pdkGameData.getXPoker };
				}
			}
			dispatchOnPdkDataChange();
		}

		public void setJiaoFen(MsgPokerPdkJiaoFen msg) {
			jiaoFenMsg = msg;
			dispatchOnJiaoFen();
		}

		public void setJiaBei(MsgPokerPdkJiaBei msg) {
			jiaBeiMsg = msg;
			// A cleared message is reported with seat -1.
			dispatchOnJiaBei(jiaBeiMsg != null ? jiaBeiMsg.seatIndex : -1);
		}
	}
}

/*
 * Works out which of the local player's cards can be played, and sends plays or passes to the
 * server. The UI's selection is stored here. chuPai(send) and tiShi both feed it to the private
 * chuPai. On a new round (round index 0) that method runs PDKPokerTypeChecker freely; otherwise it
 * checks against the cards on the table. The resolved cards then become the new selection for the
 * UI to show.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.message;
using com.priravo.game.poker.pdk.core;

namespace com.priravo.game.poker.pdk {
	public class PDKChuPai {
		public static readonly PDKChuPai instance = new PDKChuPai();

		/// <summary>
		/// Captured once, when the static instance is built; a later setCurrent does not change
		/// which data this reads.
		/// </summary>
		private GamePokerData pokerDataInstance = GamePokerData.getCurrent();

		private short[] currentSelectionPokers = null;

		public void setSelectionPokers(short[] pokers) {
			currentSelectionPokers = pokers;
		}

		public short[] getSelectionPokers() {
			return currentSelectionPokers;
		}

		/// <summary>
		/// True whenever a card type was resolved, even when the send was skipped.
		/// </summary>
		public bool chuPai() {
			return chuPai(true) != null;
		}

		/// <summary>
		/// pokers == null 没有出牌
		/// </summary>
		public short[] chuPai(bool send) {
			PokerType pokerType = chuPai(currentSelectionPokers, pokerDataInstance.getRoundIndex() == 0, true);

			short[] pokers = null;

			if (pokerType != null) {
				pokers = pokerType.pokers;
			}

			if (send) {
				if (pokerDataInstance.getCurrentActionIndex() == GameTable.instance.getMySeatIndex()) {
					// Sends only when the resolved type uses every selected card; otherwise the
					// selection is narrowed to the resolved cards. pokers can be non-null only if
					// the selection was non-null, since the private chuPai returns null for a null
					// selection.
					if (pokers != null && pokers.Length == currentSelectionPokers.Length) {
						GameSocket.instance.send(new MsgPokerChuPai(pokers, pokerType.type));
						currentSelectionPokers = null;

						short val = PDKCore.getMinPokerCode(pokerType.pokers, pokerType.type);
						GLog.log("打出的牌型：" + pokerType.type + "  最小牌值：" + Poker.getPokerName(val));

					} else {
						currentSelectionPokers = pokers;
					}
				} else {
					GLog.log("当前不在自己的出牌轮！cIndex == myIndex :" + pokerDataInstance.getCurrentActionIndex() + " == " + GameTable.instance.getMySeatIndex());
				}
			} else {
				currentSelectionPokers = pokers;
			}
			return pokers;
		}

		private PokerType chuPai(short[] selectionPokers, bool newRound, bool selectionMode) {
			if (selectionPokers == null) {
				return null;
			}

			// Sorts the caller's array in place. tiShi passes a copy, so its source keeps its
			// order.
			Poker.sort(selectionPokers, PDKSorter.sorter3toA);

			PokerType[] types;

			if (newRound) {
				types = PDKPokerTypeChecker.instance.check(selectionPokers, PDKSorter.sorter3toA);

				if (types != null) {
					//小到大
					System.Array.Sort(types, new PokerTypeSort());

					PokerType pokerType = types[types.Length - 1];

					if (selectionMode || pokerType.pokers.Length == selectionPokers.Length) {
						return pokerType;

					} else {
						//选取的牌数和出的牌数不一致时，出最小的牌
						System.Array.Sort(types, new PokerTypeSort(PDKSorter.sorter3toA, PokerTypeSort.POKER_MIN_POWER));
						pokerType = types[0];
						return pokerType;
					}
				}


			} else {
				//选取的牌小于等于当前牌
				types = PDKPokerTypeChecker.instance.check(pokerDataInstance.getBigPokers(), pokerDataInstance.getBigPokerType(), selectionPokers, PDKSorter.sorter3toA);

				if (types != null) {

					// When following a play, the first type that matches the table is taken.
					// Outside selection mode, or when that type has exactly four cards, a type of
					// four or more cards that is not POKER4 is checked again for a POKER4 inside
					// it. If one is found, the last one replaces it.
					PokerType pokerType = types[0];

					if (!selectionMode || pokerType.pokers.Length == 4) {

						if (pokerType.pokers.Length >= 4 && pokerType.type != PDKPokerType.POKER4) {

							PokerType[] dtypes = PDKPokerTypeChecker.instance.check(pokerType.pokers, PDKSorter.sorter3toA, PDKPokerType.POKER4, 0, 4, 4);
							if (dtypes != null) {
								pokerType = dtypes[dtypes.Length - 1];
							}
						}


					} else if (selectionMode) {
						System.Array.Sort(types, new PokerTypeSort(PDKSorter.sorter3toA, PokerTypeSort.POKER_TATAL));
						pokerType = types[types.Length - 1];
					}

					return pokerType;
				}
			}
			return null;
		}

		/// <summary>
		/// 提示出牌
		/// </summary>
		public void tiShi() {
			bool xMode = pokerDataInstance.hasXPoker();
			//是否选择模式
			short[] selectionPokers;
			// An empty selection counts as none, so the hint is drawn from the whole hand.
			bool selectionMode = currentSelectionPokers != null && currentSelectionPokers.Length > 0;
			if (selectionMode) {
				selectionPokers = currentSelectionPokers;
			} else {
				selectionPokers = GamePdk.instance.getMyPokers();
			}

			short[] myPokers = new short[selectionPokers.Length];
			System.Array.ConstrainedCopy(selectionPokers, 0, myPokers, 0, selectionPokers.Length);

			Poker.sort(myPokers, PDKSorter.sorter3toA);

			short[] tempPokers = null;

			bool newRound = pokerDataInstance.getRoundIndex() == 0;
			if (newRound) {
				PokerType pokerType = chuPai(myPokers, newRound, selectionMode);
				if (pokerType != null) {
					tempPokers = pokerType.pokers;
				}

				if (!selectionMode) {
					// When leading from the whole hand, a type that does not use every card gives
					// way to the cards that share the first sorted card's value.
					if (tempPokers == null || myPokers.Length != tempPokers.Length) {
						tempPokers = PDKCore.instance.getMinPokers(myPokers);
					}
				}
			} else {
				PokerType pokerType = chuPai(myPokers, newRound, selectionMode);
				if (pokerType != null) {
					tempPokers = pokerType.pokers;
				}
			}

			if (tempPokers == null) {
				// Only a follow-up hint over the whole hand passes on its own; a failed hint on a
				// selection just clears it.
				if (!newRound && !selectionMode) {
					pass();//没提示出来系统牌就跨
				}
				currentSelectionPokers = null;
			} else {
				currentSelectionPokers = tempPokers;
			}
		}

		public void pass() {
			GameSocket.instance.send(new MsgPokerChuPai(null, 0));//出牌结束
		}
	}
}

/*
 * Singleton that holds the player's DDZ card selection and turns it into a play. On round 0 any
 * valid type may be played; later rounds must beat the big pokers on the table. chuPai sends only
 * on the player's own turn and only when the matched type uses every selected poker; otherwise the
 * selection is replaced by the matched pokers. tiShi computes a hint from the selection or the
 * whole hand and stores it as the selection, passing when nothing can beat the table.
 */
using System;

using com.priravo.game.poker.ddz.core;
using com.priravo.game.poker.core;
using com.priravo.game.poker.message;
namespace com.priravo.game.poker.ddz
{
	public class DDZChuPai
	{
		public static readonly DDZChuPai instance = new DDZChuPai();
		
		/// <summary>
		/// Shared by chuPai and tiShi; null means no selection.
		/// </summary>
		short[] currentSelectionPokers;
		public void setSelectionPokers(short[] pokers){
			this.currentSelectionPokers = pokers;
		}
		
		public short[] getSelectionPokers(){
			return currentSelectionPokers;	
		}
		
		public bool chuPai(){
			return chuPai(true) != null;
		}
		
		/// <summary>
		/// Selecting 5 pokers of which only 3 form the type sends nothing and narrows the selection
		/// to those 3. When no type matches on the player's turn, the selection becomes null. Out
		/// of turn, it only logs.
		/// </summary>
		public short[] chuPai(bool send){
			short[] pokers = null;
			PokerType pT = chuPai(currentSelectionPokers, GamePokerData.getCurrent().getRoundIndex() == 0, true);
			if(pT != null){
				pokers = pT.pokers;
			}
			if(send){
				if(GamePokerData.getCurrent().getCurrentActionIndex() == GameTable.instance.getMySeatIndex()){
					if(pokers != null && pokers.Length == currentSelectionPokers.Length){
						GameSocket.instance.send(new MsgPokerChuPai(pokers, pT.type));
						currentSelectionPokers = null;
						short maxCode = DDZCore.getMinPokerCode(pT.pokers, pT.type);
						GLog.log("打出的牌型："+pT.type+"  最小牌值："+Poker.getPokerName(maxCode));
					} else {
						currentSelectionPokers = pokers;
					}
				} else {
					GLog.log("当前不在自己的出牌轮！cIndex == myIndex :"+GamePokerData.getCurrent().getCurrentActionIndex()+" == "+GameTable.instance.getMySeatIndex());
				}
			} else {
				currentSelectionPokers = pokers;
			}
			return pokers;
		}
		
		/// <summary>
		/// Sorts selectionPokers in place. Round 0 takes the last type after PokerTypeSort and
		/// returns it in selection mode or when it covers all pokers; otherwise it takes the lowest
		/// by min power.
		/// </summary>
		PokerType chuPai(short[] selectionPokers, bool newRound, bool selectionMode){
			if(selectionPokers == null){
				return null;
			}
			//本次出牌是否是选择的牌
			Poker.sort(selectionPokers, DDZSorter.sorter3toA);
			if(newRound){
				PokerType[] pTs = DDZPokerTypeChecker.instance.check(selectionPokers, DDZSorter.sorter3toA);
				if(pTs != null){
					Array.Sort(pTs, new PokerTypeSort());
					PokerType pT = pTs[pTs.Length - 1];
					if(selectionMode || pT.pokers.Length == selectionPokers.Length){
						return pT;
					}
					Array.Sort(pTs, new PokerTypeSort(DDZSorter.sorter3toA, PokerTypeSort.POKER_MIN_POWER));
					pT = pTs[0];
					return pT;
				}
			} else {
				// Later rounds start from the first type that beats the big pokers.
				PokerType[] pTs = DDZPokerTypeChecker.instance.check(GamePokerData.getCurrent().getBigPokers(), GamePokerData.getCurrent().getBigPokerType(), selectionPokers, DDZSorter.sorter3toA);
				if(pTs != null){
					PokerType pT = pTs[0];
					
					// A result of four or more pokers that is not type 8191 is re-checked for a
					// four-poker 8191 type, and the last such type replaces it. Otherwise, in
					// selection mode, the type with the largest total is chosen.
					if(!selectionMode || pT.pokers.Length == 4){
						if(pT.pokers.Length >= 4 && pT.type != 8191){
							PokerType[] pLs = DDZPokerTypeChecker.instance.check(pT.pokers, DDZSorter.sorter3toA, 8191, (short)0, 4, 4);
							if(pLs != null){
								pT = pLs[pLs.Length - 1];
							}
						}
					} else {
						if(selectionMode){
							Array.Sort(pTs, new PokerTypeSort(DDZSorter.sorter3toA, PokerTypeSort.POKER_TATAL));
							pT = pTs[pTs.Length - 1];
						}
					}
					return pT;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Works on a sorted copy of the selection when it is non-empty, else of the hand. On round
		/// 0 with the whole hand, a best type that leaves pokers over falls back to DDZCore's
		/// minimum pokers.
		/// </summary>
		public void tiShi(){
			bool hasXPoker = GamePokerData.getCurrent().hasXPoker();
			short[] tempPokers;
			bool tempMode = currentSelectionPokers != null && currentSelectionPokers.Length > 0;
			if(tempMode){
				tempPokers = currentSelectionPokers;
			} else {
				tempPokers = GameDdz.instance.getMyPokers();
			}
			short[] pokers = new short[tempPokers.Length];
			Array.ConstrainedCopy(tempPokers, 0, pokers, 0, tempPokers.Length);
			Poker.sort(pokers, DDZSorter.sorter3toA);
			short[] hintPokers = null;
			bool newRound = GamePokerData.getCurrent().getRoundIndex() == 0;
			if(newRound){
				PokerType pT = chuPai(pokers, newRound, tempMode);
				if(pT != null){
					hintPokers = pT.pokers;
				}
				if(!tempMode){
					if(hintPokers == null || pokers.Length != hintPokers.Length){
						hintPokers = DDZCore.instance.getMinPokers(pokers);
					}
				}
			} else {
				PokerType pT = chuPai(pokers, newRound, tempMode);
				if(pT != null){
					hintPokers = pT.pokers;
				}
			}
			if(hintPokers == null){
				// With no selection and nothing able to beat the table, a pass is sent
				// automatically.
				if(!newRound && !tempMode){
					pass();
				}
				currentSelectionPokers = null;
			} else {
				currentSelectionPokers = hintPokers;
			}
		}
		
		/// <summary>
		/// Checks on a copy of the hand whether any hint beats the big pokers; the selection is
		/// untouched.
		/// </summary>
		public bool checkCanChuPai(){
			short[] pokers = GameDdz.instance.getMyPokers();
			short[] copy = new short[pokers.Length];
			Array.ConstrainedCopy(pokers, 0, copy, 0, pokers.Length);
			short[] hintPokers = DDZCore.instance.getTiShi(GamePokerData.getCurrent().getBigPokers(), copy, GamePokerData.getCurrent().hasXPoker(), null);
			return null != hintPokers;
		}
		
		public void pass(){
			// A pass is a play with null pokers and type 0.
			GameSocket.instance.send(new MsgPokerChuPai(null, 0));
		}
	}
}

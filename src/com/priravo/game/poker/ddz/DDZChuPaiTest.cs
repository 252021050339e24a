/*
 * Keeps the player's current card selection for a Dou Dizhu game and turns it into plays. chuPai
 * checks the selection against GamePokerData, treating round index 0 as a free lead. It sends
 * MsgPokerChuPai through GameSocket only when it is this seat's turn and the matched type uses
 * every selected card; otherwise it narrows the selection to the matched cards. tiShi replaces the
 * selection with a hint and passes automatically when a follow-up has no answer.
 * currentSelectionPokers is the state that chuPai and tiShi both read and overwrite.
 */
using System;


using com.priravo.net;
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game;
using com.priravo.game.poker.ddz.core;
using com.priravo.game.poker.message;

using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.ddz
{
	 public class  DDZChuPaiTest {
		
		private short[] currentSelectionPokers;

		/// <summary>
		/// Shared instance for callers, though the public constructor also allows separate ones.
		/// </summary>
		public static readonly  DDZChuPaiTest instance=new DDZChuPaiTest();
		
		public DDZChuPaiTest(){
			
		}
		
		public void setSelectionPokers(short[] pokers){
			currentSelectionPokers=pokers;
		}
		
		public short[] getSelectionPokers(){
			return currentSelectionPokers;
		}
		
		public bool chuPai(){
			return chuPai(true)!=null;
		}
		
		public short[] chuPai(bool send){
			// Always runs in selection mode.
			PokerType type=chuPai(currentSelectionPokers,GamePokerData.getCurrent().getRoundIndex()==0,true);
			short[] newPokers=null;
			if(type!=null){
				newPokers=type.pokers;
			}
			if(send){
				if(GamePokerData.getCurrent().getCurrentActionIndex()==GameTable.instance.getMySeatIndex())
				{
					// Sends only when every selected card is in the matched type. Example: five
					// selected cards matching a four-card type leave those four cards selected,
					// and nothing is sent.
					if(newPokers!=null && newPokers.Length==currentSelectionPokers.Length){
						GameSocket.instance.send(new MsgPokerChuPai(newPokers,type.type));
						// Cleared after sending so the next play starts from an empty selection.
						currentSelectionPokers=null;
						short minCode=DDZCore.getMinPokerCode(type.pokers,type.type);
						GLog.log("打出的牌型："+type.type+"  最小牌值："+Poker.getPokerName(minCode));
					}else{
						
						currentSelectionPokers=newPokers;
					}
				}else{
					GLog.log("当前不在自己的出牌轮！cIndex == myIndex :"+GamePokerData.getCurrent().getCurrentActionIndex()+" == "+GameTable.instance.getMySeatIndex());
				}
			}else{
				// Without send, the selection becomes the matched cards, or null when nothing
				// matched.
				currentSelectionPokers=newPokers;
			}
			return newPokers;
		}
		
		private PokerType chuPai(short[] selectionPokers,bool newRound,bool selectionMode){
			if(selectionPokers==null)return null;
			// Sorts the passed array in place; when called from chuPai(bool) that array is
			// currentSelectionPokers itself.
			Poker.sort(selectionPokers,DDZSorter.sorter3toA);
			PokerType[] types;
			if(newRound){
				types=DDZPokerTypeChecker.instance.check(selectionPokers,DDZSorter.sorter3toA);
				if(types!=null){
					Array.Sort(types,new PokerTypeSort());
					PokerType endType=types[types.Length-1];
					if(selectionMode){
						return endType;
					}else if(endType.pokers.Length==selectionPokers.Length){
						return endType;
					}else{
						Array.Sort(types,new PokerTypeSort(DDZSorter.sorter3toA,PokerTypeSort.POKER_MIN_POWER));
						endType=types[0];
						return endType;
					}
				}
			}else{
				// Follow-up logic matches DDZTestUI.chuPai, but the cards to beat and their type
				// come from GamePokerData.
				types=DDZPokerTypeChecker.instance.check(GamePokerData.getCurrent().getBigPokers(),
				                                         GamePokerData.getCurrent().getBigPokerType(),
				                                         selectionPokers,
				                                         DDZSorter.sorter3toA);
				if(types!=null){
					PokerType endType=types[0];
					if(!selectionMode || endType.pokers.Length==4){
						if(endType.pokers.Length>=4 && endType.type!=8191){
							PokerType[] dans=DDZPokerTypeChecker.instance.check(endType.pokers,
							                                                    DDZSorter.sorter3toA,
							                                                    8191,
							                                                    0,4,4
							                                                    );
							if(dans!=null){
								endType=dans[dans.Length-1];
							}
							
						}
					}else if(selectionMode){
						Array.Sort(types,new PokerTypeSort(DDZSorter.sorter3toA,PokerTypeSort.POKER_TATAL));
						endType=types[types.Length-1];
					}
					
					return endType;
				}

			}
			return null;
		}
		
		public void tiShi(){
			bool hasXPoker=GamePokerData.getCurrent().hasXPoker();
			short[] showPokers;
			// An empty selection counts as none, so the hint then uses the whole hand from
			// GameDdz.
			bool selectionMode=currentSelectionPokers!=null && currentSelectionPokers.Length>0;
			if(selectionMode){
				showPokers=currentSelectionPokers;
			}else{
				showPokers=GameDdz.instance.getMyPokers();
			}
			short[] pokers=new short[showPokers.Length];
			Array.ConstrainedCopy(showPokers,0,pokers,0,showPokers.Length);
			Poker.sort(pokers,DDZSorter.sorter3toA);
			
			short[] newPokers=null;
			
			bool newRound= GamePokerData.getCurrent().getRoundIndex()==0;
			
			if(newRound){
				PokerType bestType=chuPai(pokers,newRound,selectionMode);
				if(bestType!=null){
					newPokers=bestType.pokers;
				}
				if(!selectionMode){
					if(newPokers==null || pokers.Length!=newPokers.Length){
						newPokers=DDZCore.instance.getMinPokers(pokers);
					}
				}
				
			}else{
				PokerType bestType=chuPai(pokers,newRound,selectionMode);
				if(bestType!=null){
					newPokers=bestType.pokers;
				}
			}
			
			if(newPokers==null){
				// In a follow-up round with no answer from the whole hand, the hint passes the
				// turn for the player.
				if(!newRound && !selectionMode){
					pass();
				}
				currentSelectionPokers=null;
			}else{
				currentSelectionPokers=newPokers;
			}
		}
		
		public bool checkCanChuPai(){
			short[] pokers=GameDdz.instance.getMyPokers();
			// Copied so getTiShi gets its own array rather than the hand held by GameDdz.
			short[] copyPokers=new short[pokers.Length];
			Array.ConstrainedCopy(pokers,0,copyPokers,0,pokers.Length);
			return null!=DDZCore.instance.getTiShi(
				GamePokerData.getCurrent().getBigPokers(),
				copyPokers,
				GamePokerData.getCurrent().hasXPoker(),
				null);
		}
		
		public void pass(){
			// A pass is sent as a play message with null cards and type 0.
			GameSocket.instance.send(new MsgPokerChuPai(null,0));
		}
	}
}

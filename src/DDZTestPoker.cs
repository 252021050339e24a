/*
 * Test harness for Dou Dizhu card logic. DDZTestPoker builds a deck and shows it in a selectable
 * list. It mirrors every selection change into a second list and into
 * ThirtweenPokerServiceManager, and runs DDZPokerTypeChecker on the selection, or on the whole
 * hand when nothing is selected. DDZTestUI computes a play hint with its own chuPai. On a new
 * round the hint is a type found among the cards; otherwise it is a type that the checker matches
 * against the cards in bigPokerList and bigPokerType.
 */
using System;


using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.poker.ddz.core;
using com.priravo.game.poker.thirtween.core;
using com.priravo.game.poker.thirtween.core.services;

using UnityEngine;
using UnityEngine.UI;
using com.priravo.game.poker.ui;

public class DDZTestPoker : MonoBehaviour{
	
	[SerializeField]
	private SelectAblePokerList pokerList;
	
	[SerializeField]
	private PokerList selectPokerList;
	
	[SerializeField]
	private PokerList pokerShowTypeList;
	
	public PokerList myPokerList;
	
	/// <summary>
	/// Shared by checkPokerTypes and testPokerType, so the cards are sorted in the same order the
	/// checker is told to expect.
	/// </summary>
	private PokerSort ddzSorter=DDZSorter.sorter3toA;
	
	private short[] pokers;
	
	/// <summary>
	/// Sorted copy rebuilt by setPokers; pokers itself keeps its dealt or shuffled order.
	/// </summary>
	private short[] sortedPokers;
	
	/// <summary>
	/// Set to true by selectPokersChange on each selection event.
	/// </summary>
	private bool selectPokerChanged;
	
	public DDZTestUI ddzTestUI;
	
	void Start(){
		// Paired with the removal in OnDestroy so a destroyed component no longer receives
		// selection events.
		pokerList.onSelectionChange+=selectPokersChange;
	}
	
	void OnDestroy(){
		pokerList.onSelectionChange-=selectPokersChange;
	}
	
	public void toMyPoker(){
		myPokerList.setPokers(checkGetSelectPokers());
	}
	
	private void selectPokersChange(short[] pokers){
		selectPokerList.setPokers(pokers);
		if(pokers!=null){
			ThirtweenPokerServiceManager.instance.setPokerList(pokers);
		}else{
			// A null selection falls back to checkGetSelectPokers, so the service manager then
			// gets a copy of the whole hand.
			ThirtweenPokerServiceManager.instance.setPokerList(checkGetSelectPokers());
		}
		selectPokerChanged=true;
	}
	
	private void setPokers(short[] pArr){
		pokers=pArr;
		// Copy before sorting, because Poker.sort works in place and pokers must keep its order
		// for pokerList.
		sortedPokers=new short[pokers.Length];
		Array.ConstrainedCopy(pokers,0,sortedPokers,0,pokers.Length);
		Poker.sort(sortedPokers,PokerSort.instance);
		
		pokerList.setPokers(pokers);
		ThirtweenPokerServiceManager.instance.setPokerList(pokers);
	}
	
	public void makePoker(){
		
		// One deck, with the codes Poker.getFilters returns for 14 and 15 passed as the filter.
		pokers=Poker.makePokers(1,Poker.getFilters(new short[]{14,15}));
		
		setPokers(pokers);
		
	}
	
	public void shuffle(){
		Poker.shuffle(pokers);
		// Shuffles in place, then setPokers pushes the new order to both the list and the service
		// manager.
		setPokers(pokers);
	}
	
	/// <summary>
	/// Keeps the first num cards of the current deck, filling from the back: num=3 copies indexes
	/// 2, 1, 0. num must not exceed pokers.Length.
	/// </summary>
	public void makeRandPoker(int num){
		short[] pArr=new short[num];
		while(num>0){
			num--;
			pArr[num]=pokers[num];
		}
		setPokers(pArr);
	}
	
	public void cancelSelect(){
		pokerList.setSelectedPokers(null);
	}
	
	/// <summary>
	/// Returns the selection, or a copy of the full hand when the selection is null or empty; null
	/// only when the list holds no cards. The copy lets callers sort it without reordering
	/// pokerList's own array.
	/// </summary>
	private short[] checkGetSelectPokers(){
		short[] pokers=pokerList.getSelectionPokers();
		if(pokers==null || pokers.Length==0){
			short[] pos=pokerList.getPokers();
			if(pos==null)return null;
			pokers=new short[pos.Length];
			Array.ConstrainedCopy(pos,0,pokers,0,pos.Length);
		}
		return pokers;
	}
	
	public void checkPokerTypes(){
		short[] pokers=checkGetSelectPokers();
		if(pokers==null)return;
		
		Poker.sort(pokers,ddzSorter);
		PokerType[] types=DDZPokerTypeChecker.instance.check(pokers,ddzSorter);
		if(types!=null){
			InfoPop.show("共找出["+types.Length+"]种牌型");
			// Orders the found types by the POKER_TYPE key of PokerTypeSort.
			Array.Sort(types,new PokerTypeSort(ddzSorter,PokerTypeSort.POKER_TYPE));
			PokerType endType=types[types.Length-1];
		}else{
			InfoPop.show("未找到任何牌型");
		}
	}
	
	public void testPokerType(int type){
		short[] pokers=checkGetSelectPokers();
		if(pokers==null)return;
		
		Poker.sort(pokers,ddzSorter);
		PokerTest.printPokers(pokers);
		// Stores the requested type on ddzTestUI so its follow-up-round hint checks against the
		// same type.
		ddzTestUI.bigPokerType=type;
		PokerType showType=DDZPokerTypeChecker.instance.checkGetByPokerType(pokers,ddzSorter,type,0);
		if(showType==null){
			InfoPop.show("未找到牌型");
			return;
		}
		pokerShowTypeList.setPokers(showType.pokers);
		
	}
	
}

public class DDZTestUI:MonoBehaviour{
	
	public bool hasXPoker;
	
	public PokerList pokerList;
	
	public PokerList bigPokerList;
	
	public PokerList showPokerList;
	
	public bool isNewRound;
	
	public int bigPokerType=32;
	
	void Start(){
		DDZSorter.xPoker=new short[]{Poker.POKER_X_CODE};
	}
	
	
	void Update(){
	}
	
	/// <summary>
	/// With newRound, the cards are checked on their own. In selection mode the highest-sorted type
	/// wins. For the whole hand, that type wins only if it uses every card; otherwise the type that
	/// sorts lowest by minimum power wins. Otherwise the cards are checked against bigPokerList and
	/// bigPokerType. Returns null when nothing matches.
	/// </summary>
	private PokerType chuPai(short[] selectionPokers,bool newRound,bool selectionMode){
		if(selectionPokers==null)return null;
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
			// Follow-up round: only types able to answer the cards in bigPokerList under
			// bigPokerType are returned, and the first one is taken below.
			types=DDZPokerTypeChecker.instance.check(bigPokerList.getPokers(),
			                                         bigPokerType,
			                                         selectionPokers,
			                                         DDZSorter.sorter3toA);
			if(types!=null){
				PokerType endType=types[0];
				// For the whole hand, or a first match of exactly four cards, a match of four or
				// more cards not already of type 8191 is re-checked for type 8191 with arguments
				// 0, 4, 4. The last result replaces it when any is found.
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
					// Selection mode with a match other than four cards: sort by the POKER_TATAL
					// key and take the last.
					Array.Sort(types,new PokerTypeSort(DDZSorter.sorter3toA,PokerTypeSort.POKER_TATAL));
					endType=types[types.Length-1];
				}
				
				return endType;
			}
		}
		return null;
	}
	
	public void tiShi(){
		short[] showPokers;
		short[] selectionPokers=pokerList.getSelectionPokers();
		// With cards selected the hint works on them; otherwise it falls back to the whole hand.
		bool selectionMode=selectionPokers!=null;
		if(selectionMode){
			showPokers=selectionPokers;
		}else{
			showPokers=pokerList.getPokers();
		}
		if(showPokers==null)return;
		// Copied so sorting does not reorder the list's own array.
		short[] pokers=new short[showPokers.Length];
		Array.ConstrainedCopy(showPokers,0,pokers,0,showPokers.Length);
		Poker.sort(pokers,DDZSorter.sorter3toA);
		
		short[] newPokers=null;
		
		if(isNewRound){
			PokerType bestType=chuPai(pokers,isNewRound,selectionMode);
			if(bestType!=null){
				newPokers=bestType.pokers;
			}
			if(!selectionMode){
				// The whole hand with no type covering all of it falls back to
				// DDZCore.getMinPokers.
				if(newPokers==null || pokers.Length!=newPokers.Length){
					newPokers=DDZCore.instance.getMinPokers(pokers);
				}
			}
			
		}else{
			PokerType bestType=chuPai(pokers,isNewRound,selectionMode);
			if(bestType!=null){
				newPokers=bestType.pokers;
			}
		}
		
		// Receives null when no hint was found.
		showPokerList.setPokers(newPokers);
	}
}

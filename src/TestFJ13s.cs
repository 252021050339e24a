/*
 * Fills test panels with fixed hands. testSpecialPoker gives each assigned SpecialPokerUI the same
 * 13 cards with type code 536870912. testComparePoker gives each assigned ComparePokerUI a
 * three-card or five-card hand for one dun, with type code 4096 and a score. Unassigned panels are
 * skipped, so any subset of the five fields can be wired in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game.poker.core;
using com.priravo.game.poker.thirtween.ui;

public class TestFJ13s : MonoBehaviour {

	[SerializeField]
	private SpecialPokerUI specialPoker;
	[SerializeField]
	private SpecialPokerUI specialPoker1;
	[SerializeField]
	private SpecialPokerUI specialPoker2;
	[SerializeField]
	private SpecialPokerUI specialPoker3;
	[SerializeField]
	private SpecialPokerUI specialPoker4;
	
	[SerializeField]
	private ComparePokerUI cpoker;
	[SerializeField]
	private ComparePokerUI cpoker1;
	[SerializeField]
	private ComparePokerUI cpoker2;
	[SerializeField]
	private ComparePokerUI cpoker3;
	[SerializeField]
	private ComparePokerUI cpoker4;
	
	private short[] pokers;


	public void makePoker (){
		
		short[] pokers = new short[]{Poker.POKER_X_CODE,Poker.POKER_X_CODE,Poker.POKER_X_CODE,Poker.POKER_X_CODE,Poker.POKER_X_CODE,Poker.POKER_X_CODE,Poker.POKER_X_CODE,Poker.POKER_X_CODE,Poker.POKER_X_CODE,Poker.POKER_X_CODE,Poker.POKER_X_CODE,Poker.POKER_X_CODE,Poker.POKER_X_CODE};
	}
	
	public void testSpecialPoker(){
		// Thirteen codes from Poker.getPokerCode: value 1, then 13 twice, then 12 down to 3, with
		// the second argument cycling through 0 to 3.
		short[] pokers=new short[]{
			Poker.getPokerCode(1,0),Poker.getPokerCode(13,0),Poker.getPokerCode(13,1),Poker.getPokerCode(12,2),Poker.getPokerCode(11,3),
			Poker.getPokerCode(10,0),Poker.getPokerCode(9,1),Poker.getPokerCode(8,2),Poker.getPokerCode(7,3),
			Poker.getPokerCode(6,0),Poker.getPokerCode(5,1),Poker.getPokerCode(4,2),Poker.getPokerCode(3,3)
		};
		
		if(specialPoker!=null){
			// A hidden panel is activated before its cards are set, so the result is visible.
			if(!specialPoker.gameObject.activeSelf){
				specialPoker.gameObject.SetActive(true);
			}
			specialPoker.setPokerType(pokers,536870912);
		}
		if(specialPoker1!=null){
			if(!specialPoker1.gameObject.activeSelf){
				specialPoker1.gameObject.SetActive(true);
			}
			specialPoker1.setPokerType(pokers,536870912);
		}
		if(specialPoker2!=null){
			if(!specialPoker2.gameObject.activeSelf){
				specialPoker2.gameObject.SetActive(true);
			}
			specialPoker2.setPokerType(pokers,536870912);
		}
		if(specialPoker3!=null){
			if(!specialPoker3.gameObject.activeSelf){
				specialPoker3.gameObject.SetActive(true);
			}
			specialPoker3.setPokerType(pokers,536870912);
		}
		if(specialPoker4!=null){
			if(!specialPoker4.gameObject.activeSelf){
				specialPoker4.gameObject.SetActive(true);
			}
			specialPoker4.setPokerType(pokers,536870912);
		}
	}
	
	/// <summary>
	/// dun 1 gets three cards and any other value gets five. Panels are indexed by dun-1 (dun=1
	/// gives index 0, dun=3 gives index 2), while setScore receives dun unchanged.
	/// </summary>
	public void testComparePoker(int dun){
		short[] pokers;
		if(dun==1){
			pokers=new short[]{Poker.getPokerCode(1,0),Poker.getPokerCode(13,0),Poker.getPokerCode(13,1)};
		}else{
			pokers=new short[]{Poker.getPokerCode(7,3),Poker.getPokerCode(6,0),Poker.getPokerCode(5,1),Poker.getPokerCode(4,2),Poker.getPokerCode(3,3)};	
		}
		if(cpoker!=null){
			cpoker.showPokserByIndex(pokers,dun-1);
			// The same type code 4096 is shown for both the three-card and the five-card hand.
			cpoker.setPokerType(4096,dun-1);
			cpoker.setScore(1,dun);
		}
		if(cpoker1!=null){
			cpoker1.showPokserByIndex(pokers,dun-1);
			cpoker1.setPokerType(4096,dun-1);
			cpoker1.setScore(1,dun);
		}
		if(cpoker2!=null){
			cpoker2.showPokserByIndex(pokers,dun-1);
			cpoker2.setPokerType(4096,dun-1);
			cpoker2.setScore(1,dun);
		}
		if(cpoker3!=null){
			cpoker3.showPokserByIndex(pokers,dun-1);
			cpoker3.setPokerType(4096,dun-1);
			cpoker3.setScore(1,dun);
		}
		if(cpoker4!=null){
			cpoker4.showPokserByIndex(pokers,dun-1);
			cpoker4.setPokerType(4096,dun-1);
			cpoker4.setScore(1,dun);
		}
	}
}

/*
 * Marks the candidate ting cards inside the hand and drawn-card lists instead of a separate list.
 * ting() sets tingging and activates the candidates with mode 100. The candidates come from the
 * server's note data in remoteDataCheckMode, or else from getDaTingPokers over the sorted tag-4
 * and hand cards. A caller then passes the discarded card to checkDaTing. While tingging it sends
 * the card, clears the marks and returns true so the caller treats the discard as consumed. A
 * state without the 8192 bit for my seat cancels tingging and clears the marks.
 */
using UnityEngine;
using com.priravo.game.poker;
using com.priravo.net;
using com.priravo.game.poker.core;
using com.priravo.game.poker.majiang;
using com.priravo.utils;
using com.priravo.game.poker.message;
using com.priravo.game.poker.ui;

namespace com.priravo.game.majiang.ui
{
	//电脑上听牌
	public class UIMajiangTingControlerHandPoker : MonoBehaviour
	{
		[SerializeField]
		protected PokerList handPokerList;
		[SerializeField]
		protected PokerList moPokerList;
		/// <summary>
		/// When false, the drawn-card list is not given the candidate cards while marks are active.
		/// </summary>
		[SerializeField]
		protected bool allowMoPokerTingMode=true;

		[SerializeField]
		private GameObject tipObj;
		//远程数据检查模式
		[SerializeField]
		protected bool remoteDataCheckMode=false;

		protected GamePokerData current;
		/// <summary>
		/// Set by daTingCheck and cleared by checkDaTing or by a state change; it decides whether
		/// the next discard is sent as a ting.
		/// </summary>
		private bool tingging=false;
		public UIMajiangTingControlerHandPoker ()
		{
		}
		
		private void Start ()
		{
			init ();
		}
		private void OnDestroy(){
			clear();
		}
		protected virtual void init ()
		{
			current=GamePokerData.getCurrent();
			if(current!=null){
				current.onGameStatChange+=onGameStatChange;
			}else{
				return;
			}
			onGameStatChange(current.getCurrentActionIndex());
		}
		protected virtual void clear(){
			if(current!=null){
				current.onGameStatChange-=onGameStatChange;
			}
		}
		
		//游戏状态改变
		private void onGameStatChange(int actionIndex){
			int mySeatIndex=GameTable.instance.getMySeatIndex();
			int stat=GamePokerData.getCurrent().getSeatPlayerStat(mySeatIndex);
			//如果狀態不容纳聽牌狀況,清除visible裡差胡列表
			if(!PokerGamePlayerStat.container(stat,8192) ){
				// Cancels a pending ting, so a later checkDaTing returns false.
				tingging=false;
				setActivePokers(null);	
			}
		}
		
		protected virtual short[] getMyHandPokers(){
			int mySeatIndex=GameTable.instance.getMySeatIndex();
			return current.getSeatPokersArray(mySeatIndex);
		}

		protected virtual short[] getMySortedAllPoker(){
			int mySeatIndex=GameTable.instance.getMySeatIndex();
			// Tag-4 cards from TagPokersDataCenter are merged with the hand and sorted with the
			// shared majiang sorter.
			short[] tagPoker=TagPokersDataCenter.instance.getSeatPokerByTag(mySeatIndex,4);
			
			short[] checkPokers=PokerUtils.mergePokers(tagPoker,getMyHandPokers());
			Poker.sort(checkPokers,MajiangSort.majiangSorter);
			return checkPokers;
		}

		/// <summary>
		/// Flattens my seat's recorded combinations into one card array, or returns null when the
		/// seat has none.
		/// </summary>
		protected virtual short[] getMyChiPenGangPokers(){
			int mySeatIndex=GameTable.instance.getMySeatIndex();
			PokerType[] pts = PokerCominationData.instance.getSeatPokerTypes (mySeatIndex);
			if (pts != null) {
				return PokerTypeUtils.getPokersByPokerTypes (pts);
			}
			return null;
		}

		protected virtual short[] getMyAllPokers(){
			int mySeatIndex=GameTable.instance.getMySeatIndex();
			// Adds the combination cards to the sorted hand-plus-tag cards and sorts the merged
			// array again.
			short[] checkPokers=PokerUtils.mergePokers(getMyChiPenGangPokers(),getMySortedAllPoker());
			Poker.sort(checkPokers,MajiangSort.majiangSorter);
			return checkPokers;
		}

		protected virtual PokerType[] getDaTingPokers(short[] myPokers){
			return null;
		}

		private void daTingCheck(int type){
			// Set before the lookup, so the next checkDaTing is consumed even when no candidates
			// are found.
			tingging=true;
			int mySeatIndex=GameTable.instance.getMySeatIndex();

			PokerType[] dataTypes=null;
			if(remoteDataCheckMode){
				// In remote mode the seat's types recorded under 8192 are read and no local
				// checking runs.
				dataTypes=PokerCominationData.uiNoteInstance.getSeatPokerTypes(mySeatIndex,8192);
			}else{
				int stat = GamePokerData.getCurrent().getSeatPlayerStat(mySeatIndex);
				IPokerTypeChecker checker = MajiangTypeChecker.instance.getChecker(type);
				short[] checkPokers=getMySortedAllPoker();
				Poker.sort(checkPokers,MajiangSort.majiangSorter);
				dataTypes= getDaTingPokers(checkPokers);
			}
			if(dataTypes!=null ){
				// Only the first type's cards are used, with duplicates removed before marking.
				short[] tingAblePokers=dataTypes[0].pokers;
				tingAblePokers=PokerUtils.getFilterNoSamePokers(tingAblePokers);
				setActivePokers(tingAblePokers);
			}
		}
		
		//听
		public void ting(){
			daTingCheck(514);
		}
		//检查菜单点击切换状态
		public bool checkDaTing(short[] daPoker){
			// Returns true only while a ting is pending; the caller uses this to tell a ting
			// discard from a normal one.
			if(tingging){
				tingging=false;
				sendDaTingPokers(daPoker);
				setActivePokers(null);
				return true;
			}
			return false;
		}

		protected virtual void sendDaTingPokers(short[] daPoker){
			GameSocket.instance.send(new MsgPokerCombination(daPoker,8192,8192));
		}
		//吃听
		public void chiTing(){
			
		}
		//碰听
		public void pengTing(){
		}

		/// <summary>
		/// A null argument clears the marks in both lists and hides tipObj; a non-null one shows
		/// tipObj.
		/// </summary>
		protected virtual void setActivePokers(short[] pokers){
			if(handPokerList!=null){
				handPokerList.setActivePokers(pokers,100);
			}
			if(moPokerList!=null){
				if(allowMoPokerTingMode){
					moPokerList.setActivePokers(pokers,100);
				}else{
					if(pokers!=null){
						// A one-element array holding code 0 is passed instead of the candidates;
						// null is still passed when clearing.
						moPokerList.setActivePokers(new short[1],100);						
					}else{
						moPokerList.setActivePokers(null,100);						
					}
				}
			}
			if(tipObj!=null){
				tipObj.SetActive(pokers!=null);
			}
		}
	}
}

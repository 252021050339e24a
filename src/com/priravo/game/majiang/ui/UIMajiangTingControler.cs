/*
 * Shows candidate ting cards in a separate selectable list and sends the player's pick to the
 * server. Start subscribes to the list's selection changes and the game's state changes, then
 * syncs once. ting() merges tag-4 cards with the hand, sorts them and asks getDaTingPokers for
 * candidates. The first candidate set, without duplicates, fills the list. Choosing a card sends
 * it in a MsgPokerCombination and empties the list.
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
	public class UIMajiangTingControler : MonoBehaviour
	{
		[SerializeField]
		private SelectAblePokerList tingPokerList;
		private GamePokerData current;
		public UIMajiangTingControler ()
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
			// Subscribed before the null check on current, so clear() can always remove it.
			tingPokerList.onSelectionChange+=onSelectPokers;
			if(current!=null){
				current.onGameStatChange+=onGameStatChange;
			}else{
				return;
			}
			// Applies the current state at once instead of waiting for the first change event.
			onGameStatChange(current.getCurrentActionIndex());
		}
		protected virtual void clear(){
			tingPokerList.onSelectionChange-=onSelectPokers;
			if(current!=null){
				current.onGameStatChange-=onGameStatChange;
			}
		}

		//游戏状态改变
		private void onGameStatChange(int actionIndex){
			int mySeatIndex=GameTable.instance.getMySeatIndex();
			int stat=GamePokerData.getCurrent().getSeatPlayerStat(mySeatIndex);
			//如果狀態不容納聽牌狀況,清除visible裡差胡列錶
			if(!PokerGamePlayerStat.container(stat,8192) && tingPokerList!=null){
				tingPokerList.setSelectedPokers(null);
			}
		}

		//选择了听牌的时候发送听牌的消息
		private void onSelectPokers(short[] pokers){
			//检查是不是听牌的菜单
			//如果指到了听牌菜单那就实行听
			if(pokers!=null && pokers.Length>0){
				// Only the first selected card is sent, even when several are selected.
				short[] dapokers=new short[]{pokers[0]};
				GameSocket.instance.send(new MsgPokerCombination(dapokers,8192,8192));
			}
			// The list is emptied on every selection callback, including null or empty ones.
			tingPokerList.setPokers(null);
		}

		protected virtual short[] getMyHandPokers(){
			int mySeatIndex=GameTable.instance.getMySeatIndex();
			return current.getSeatPokersArray(mySeatIndex);
		}
		/// <summary>
		/// Returns null in this class, so ting() shows nothing unless a subclass supplies
		/// candidates.
		/// </summary>
		protected virtual PokerType[] getDaTingPokers(short[] myPokers){
			return null;
		}
		private void daTingCheck(int type){
			int mySeatIndex=GameTable.instance.getMySeatIndex();
			short[] tagPoker=TagPokersDataCenter.instance.getSeatPokerByTag(mySeatIndex,4);
			int stat = GamePokerData.getCurrent().getSeatPlayerStat(mySeatIndex);
			IPokerTypeChecker checker = MajiangTypeChecker.instance.getChecker(type);
			short[] checkPokers=PokerUtils.mergePokers(tagPoker,getMyHandPokers());
			Poker.sort(checkPokers,MajiangSort.majiangSorter);



			PokerType[] dataTypes= getDaTingPokers(checkPokers);
			if(dataTypes!=null ){
				// Only the first returned type is used; its cards are deduplicated before display.
				short[] tingAblePokers=dataTypes[0].pokers;
				tingAblePokers=PokerUtils.getFilterNoSamePokers(tingAblePokers);
				tingPokerList.setPokers(tingAblePokers);
			}
		}

		//听
		public void ting(){
			daTingCheck(514);
		}
		//吃听
		public void chiTing(){

		}
		//碰听
		public void pengTing(){
		}
		
	}
}

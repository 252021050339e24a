/*
 * Panel for choosing cards to discard during the switch phase. It shows while my seat's bit is set
 * in MajiangSwitchPokerDataCenter stats and re-checks on each stat change. On showing,
 * CheckerPokerSpecified picks the allowed cards from the list. If at least discardMinPokerTotal
 * are found, they are activated with mode 200 and the discard button is enabled. Otherwise an
 * empty set is activated and the button is disabled. Discarding sends the selection in a
 * MAJIANG_SWITCH_POKER message only when its size fits the group rules. Declining sends an empty
 * array.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.game.poker;
using com.priravo.game.poker.message;
using com.priravo.game.poker.core.checks;
using com.priravo.net;
using UnityEngine.UI;

namespace com.priravo.game.ui
{
	public class UIMajiangDiscardPokerPanel : MonoBehaviour
	{
		[SerializeField]
		protected AbstractPokerList pokerList;
		[SerializeField]
		private GameObject showSelectPanel;

		[SerializeField]
		protected int discardMinPokerTotal=3;
		[SerializeField]
		protected int discardMaxPokerTotal=9;
		[SerializeField]
		protected short[] allowPokerSpecil={
			//字牌
			Majiang.CODE_FENG_DONG,
			Majiang.CODE_FENG_NAN,
			Majiang.CODE_FENG_XI,
			Majiang.CODE_FENG_BEI,
			Majiang.CODE_FENG_ZHONG,
			Majiang.CODE_FENG_FA,
			Majiang.CODE_FENG_BAI,
			//公牌
			Poker.getPokerCode(1,0),
			Poker.getPokerCode(1,1),
			Poker.getPokerCode(1,2),
			Poker.getPokerCode(9,0),
			Poker.getPokerCode(9,1),
			Poker.getPokerCode(9,2)};
		[SerializeField]
		private Button disBtn;
		[SerializeField]
		private Button noDisBtn;
		[SerializeField]
		private string alertInfo="甩牌必须是3张一组,最多可选择三组";
		//筛选器
		private CheckerPokerSpecified checkAllowPokers;
		public UIMajiangDiscardPokerPanel ()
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
			// Built in init because it needs allowPokerSpecil as set in the inspector.
			checkAllowPokers=new CheckerPokerSpecified(0,1,14,allowPokerSpecil,true,true);
			if(showSelectPanel==null){
				// With no panel assigned, this component's own object is shown and hidden.
				showSelectPanel=gameObject;
			}
			// Applies the current stats before subscribing, so the panel starts in the right
			// state.
			checkShow();
			setEvent(true);	
		}
		protected virtual void clear(){
			setEvent(false);	
		}


		public void discardPokers(){
			if(!sendDiscardPokers()){
				Alert.alert(alertInfo);
			}
		}
		//不甩
		public virtual void dontDiscardPoker(){
			sendSwitchPokers(new short[0]);
		}
		
		public virtual bool sendDiscardPokers(){
			if(pokerList!=null){
				short[] optionalSelectionPokers=pokerList.getSelectionPokers();
				// With min 3 and max 9, sizes 3, 6 and 9 pass; 4 fails the remainder test and 12
				// fails the maximum.
				if(optionalSelectionPokers!=null && optionalSelectionPokers.Length%discardMinPokerTotal==0 &&
				   optionalSelectionPokers.Length>=discardMinPokerTotal &&
				   optionalSelectionPokers.Length<=discardMaxPokerTotal
					){
					sendSwitchPokers(optionalSelectionPokers);
					return true;
				}
			}
			return false;
		}
		
		public void sendSwitchPokers(short[] sPokers){
			GameSocket.instance.send(new MsgShortArray(PokerProtocalCode.MAJIANG_SWITCH_POKER,sPokers));
		}
		
		private void setEvent(bool b){
			if(b){
				MajiangSwitchPokerDataCenter.instance.onStatChange+=checkShow;
			}else{
				MajiangSwitchPokerDataCenter.instance.onStatChange-=checkShow;
			}
		}
		private void checkShow(){
			int mySeatIndex=GameTable.instance.getMySeatIndex();
			int stats=MajiangSwitchPokerDataCenter.instance.getStats();
			onStatChange(stats,mySeatIndex);
		}
		protected virtual void onStatChange(int stats,int mySeatIndex){
			// For seat 2 the mask is 4: stats 6 (binary 110) shows the panel, stats 5 (binary 101)
			// hides it.
			int mask=1<<mySeatIndex;
			bool b=(stats & mask)==mask;
			// Clears active cards directly when leaving selection mode, apart from the virtual
			// setActivePokers used below.
			if(pokerList!=null && !b){
				pokerList.setActivePokers(null,200);
			}
			if(showSelectPanel!=null){
				showSelectPanel.SetActive(b);
				// Runs only when a panel exists, which after init holds unless the object was
				// destroyed.
				updatePokerList(b);
			}		
		}
		private void updatePokerList(bool selectMode){
			if(pokerList!=null){
				if(selectMode){
					short[] myPokers=pokerList.getPokers();
					PokerType targetType=checkAllowPokers.check(myPokers,MajiangSort.majiangSorter);
					if(targetType!=null && targetType.pokers!=null && targetType.pokers.Length>=
					   discardMinPokerTotal){

						setActivePokers(targetType.pokers);
						disBtn.enabled=true;
					}else{
						
						// An empty array is passed here, unlike the null used when leaving
						// selection mode.
						setActivePokers(new short[0]);
						disBtn.enabled=false;
					}
				}else{
					setActivePokers(null);
				}
				
			}
		}
		/// <summary>
		/// Virtual so subclasses can react when the active set changes.
		/// </summary>
		protected virtual void setActivePokers(short[] sameStylePokers){
			pokerList.setActivePokers(sameStylePokers,200);
		}
	}
}

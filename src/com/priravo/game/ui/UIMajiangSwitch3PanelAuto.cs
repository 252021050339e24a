/*
 * Switch-three panel that picks the cards to switch automatically. When my seat's stat bit is set,
 * autoSelect runs before the base handling. It looks among switchAbleStyles for the style with the
 * fewest cards that still has at least switchPokerTotal. It then calls selectQueMen with that
 * style and preselects the first switchPokerTotal cards. Any active set from the base is also
 * preselected, and a refused send trims an oversized selection.
 */
using System;
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using UnityEngine;

namespace com.priravo.game.ui
{
	
	public class UIMajiangSwitch3PanelAuto : UIMajiangSwitch3Panel
	{

		public UIMajiangSwitch3PanelAuto ()
		{
		}

		public override bool sendSwitchPokers ()
		{
			// When the base refuses, a selection larger than switchPokerTotal is cut to its first
			// switchPokerTotal cards; the method still returns false.
			if (!base.sendSwitchPokers ()) {
				if(pokerList!=null){
					short[] optionalSelectionPokers=pokerList.getSelectionPokers();
					if(optionalSelectionPokers!=null && optionalSelectionPokers.Length>switchPokerTotal){
						setCurrentSelect(optionalSelectionPokers);
					}
				}
			} else {
				return true;
			}
			return false;
		}

		

		protected override void setActivePokers (short[] sameStylePokers)
		{
			base.setActivePokers (sameStylePokers);
			if (sameStylePokers != null) {
				setCurrentSelect(sameStylePokers);
			}
		}

		protected override void onStatChange (int stats, int mySeatIndex)
		{
			int mask = 1 << mySeatIndex;
			bool b = (stats & mask) == mask;
			if (b) {
				autoSelect();
			}
			base.onStatChange (stats, mySeatIndex);
		}

		private void autoSelect(){
			// Reset before the search, so it stays -1 when no style has enough cards.
			queMen=-1;
			if(pokerList!=null){
				short[] pokers=pokerList.getPokers();
				if(pokers!=null){
					int i=0;
					int j=switchAbleStyles.Length;
					short[] best=null;
					short[] item = null;
					short style=0;
					
					for (; i < j; i++) {
						style=switchAbleStyles[i];
						item=PokerUtils.getFilterPokersByStyle(pokers,style);
						if(getSwitchAble(item)){
							// With switchPokerTotal 3 and styles of 5, 4 and 2 cards, the 2 is
							// skipped and the 4-card style wins.
							best=getBest(best,item);
						}
					}
					if(best!=null && best.Length>0){
						// The chosen set is all one style, so its first card gives the style.
						short myQue=Poker.getPokerStyle(best[0]);
						selectQueMen(myQue);
						setCurrentSelect(best);
					}

				}
			}
		}

		private void setCurrentSelect(short[] bestSwitchPokers){
			short[] serverIds=null;
			// An exact-size array is used as is; a longer one is copied down to its first
			// switchPokerTotal entries.
			if(bestSwitchPokers.Length==switchPokerTotal){
				serverIds=bestSwitchPokers;
			}else{
				serverIds=new short[switchPokerTotal];
				Array.ConstrainedCopy(bestSwitchPokers,0,serverIds,0,switchPokerTotal);
			}
			//设置选牌
			pokerList.setSelectedPokers(serverIds);
		}

		protected virtual bool getSwitchAble(short[] pokers){
			if(pokers!=null){
				return pokers.Length>=switchPokerTotal;
			}
			return false;
		}
		protected virtual short[] getBest(short[] sPokers1,short[] sPokers2){
			if(sPokers1==null){
				return sPokers2;
			}
			if(sPokers2==null){
				return sPokers1;
			}
			// Strictly shorter wins, so on a tie the earlier style is kept.
			if(sPokers2.Length<sPokers1.Length){
				return sPokers2;
			}
			return sPokers1;
		}

	}
}

/*
 * Animates switched cards flying between seats. Each switch start resets all positions. Each seat
 * data change reads that seat's target seat and maps both seats to display positions relative to
 * my seat. It then flies a card from the source display position to the target one.
 */
using com.priravo.game.poker;
using com.priravo.utils;
using DG.Tweening;
using UnityEngine;

namespace com.priravo.game.ui
{
	public class UIMajiangSwitchPokerFly : LocFly
	{
		[SerializeField]
		private int seatTotal=4;
		

		public UIMajiangSwitchPokerFly()
		{
		}
		protected override void init ()
		{
			base.init ();
			setEvent (true);

		}
		protected override void clear ()
		{
			base.clear ();
			setEvent (false);
		}

		private void setEvent(bool b){
			if(b){
				MajiangSwitchPokerDataCenter.instance.onStart+=onStartSwitch;
				MajiangSwitchPokerDataCenter.instance.onDataChange+=onDataChange;
			}else{
				MajiangSwitchPokerDataCenter.instance.onStart-=onStartSwitch;
				MajiangSwitchPokerDataCenter.instance.onDataChange-=onDataChange;
			}
		}

		private void onStartSwitch(){
			resetAllLoc();
		}

		private void onDataChange(int seatIndex){
			//执行飞牌
			int selfSeatIndex=seatIndex;
			int targetSeatIndex=MajiangSwitchPokerDataCenter.instance.getData(selfSeatIndex);

			int mySeatIndex=GameTable.instance.getMySeatIndex();
			// Display indices are relative to my seat over seatTotal seats.
			int mySit=SeatUtils.getDisplayIndexBySeatIndex(selfSeatIndex,mySeatIndex,seatTotal);
			int toSit=SeatUtils.getDisplayIndexBySeatIndex(targetSeatIndex,mySeatIndex,seatTotal);

			RectTransform node=fly(mySit,toSit);
			// An odd sum means the positions differ in parity: 0 to 1 rotates by -90 degrees on z
			// over defaultFlyTime, 0 to 2 does not.
			if(node!=null && ((mySit+toSit)&1)==1){
				Vector3 normalRot=node.localRotation.eulerAngles;
				normalRot.z-=90f;
				rot(mySit,normalRot,defaultFlyTime);
			}
		}
		
	}
}

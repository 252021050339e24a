/*
 * Extends the seat layout to chat bubbles. Awake copies the table's full seatChatShows array, and
 * each setSeatTotal replaces it with a seatTotal-long array filled, in order, with the copied
 * bubbles whose index passes check.
 */
using UnityEngine;
using com.priravo.uicomp;

namespace com.priravo.game.ui
{
	/// <summary>
	/// 气泡布局
	/// </summary>
	public class ChatShowSeatReset:UISeatReset
	{
		public com.priravo.utils.ui.UITableChatShow tableChat;
		private ChatShow[] chatShows;
		void Awake(){
			if (tableChat != null) {
				chatShows = new ChatShow[tableChat.seatChatShows.Length];
				tableChat.seatChatShows.CopyTo (chatShows, 0);
			}
		}
		public override void setSeatTotal (int seatTotal)
		{
			base.setSeatTotal (seatTotal);
			if (tableChat != null) {
				tableChat.seatChatShows = new ChatShow[seatTotal];
				checkSet(seatTotal,chatShows,tableChat.seatChatShows);
			}
		}
		private void checkSet(int seatTotal,object[] arr,object[] toArr){
			if (arr != null) {
				int i = 0, _i = arr.Length;
				int set = 0;
				for (; i < _i; i++) {
					if(check(i,seatTotal)){
						// With default tags and seatTotal 2, bubbles 0 and 2 move to slots 0 and
						// 1.
						toArr [set] = arr [i];
						set++;
					}
				}
			}
		}
	}
}

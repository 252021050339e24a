/*
 * Shows how many of one tag a seat has, read from GameTagCount. It subscribes in onInit and
 * unsubscribes in onClear, and refreshes on seat data changes, data resets and seat display
 * updates.
 */
using com.priravo.game.message;
using com.priravo.game.poker;
using com.priravo.game.stat;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.ui
{
	public class UISeatTagCount:UIBaseSeat
	{
		const int ttt=0x40000000;
		[SerializeField]
		Text tagCountText;
		[SerializeField]
		int tag;

		protected override void onInit ()
		{
			base.onInit ();

			GameTagCount.instance.onSeatDataChange+=onSeatTagCount;
			GameTagCount.instance.onDataReset+=onDataReset;
			// Fills the text immediately instead of waiting for the first event.
			onSeatTagCount (getSeatIndex(), tag);
		}

		protected override void onClear ()
		{
			base.onClear ();

			GameTagCount.instance.onSeatDataChange-=onSeatTagCount;
			GameTagCount.instance.onDataReset-=onDataReset;
		}

		protected override void updateShow (com.priravo.room.message.MsgTableInfo tableInfo, int seatIndex)
		{
			base.updateShow (tableInfo, seatIndex);
			onSeatTagCount (getSeatIndex(), tag);
		}

		private void onDataReset ()
		{
			onSeatTagCount (getSeatIndex(), tag);
		}
		
		/// <summary>
		/// The tag parameter shadows the field; events for other tags or seats are ignored.
		/// </summary>
		private void onSeatTagCount (int seatIndex, int tag)
		{
			if (tag == this.tag) {
				if (seatIndex == getSeatIndex ()) {
					tagCountText.text = GameTagCount.instance.getTagCount (seatIndex, tag).ToString ();
				}
			}
		}
	}
}

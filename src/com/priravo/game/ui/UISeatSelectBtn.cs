using UnityEngine;
namespace com.priravo.game.ui
{
	/// <summary>
	/// A button that reports its own seat index to the selector.
	/// </summary>
	public class UISeatSelectBtn : UIBaseSeat
	{
		[SerializeField]
		private UISeatSelector seatSelector;
        protected override void updateShow(com.priravo.room.message.MsgTableInfo tableInfo, int seatIndex)
        {
            base.updateShow(tableInfo, seatIndex);
        }
        public void onClick()
        {
            // Goes through the selector, which stores the index before it invokes its event.
            this.seatSelector.selectSeat(this.getSeatIndex());
        }
	}
}

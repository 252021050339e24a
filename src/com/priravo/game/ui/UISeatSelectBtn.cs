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
            // Invokes the selector's event directly, so currentSelectSeatIndex is not updated
            // here.
            this.seatSelector.onSelectSeat.Invoke(this.getSeatIndex());
        }
	}
}

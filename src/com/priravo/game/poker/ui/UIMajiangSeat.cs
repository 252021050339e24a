/*
 * Extends the bet seat with a que-men tag display. When one is assigned, it follows
 * MajiangQueMenDataCenter changes and removals for this seat and is refreshed along with the rest
 * of the seat.
 */
using com.priravo.room.message;
using UnityEngine;

namespace com.priravo.game.poker.ui
{
	public class UIMajiangSeat:UIBetSeat
	{

        [SerializeField]
        private UIDisplayTagSwitch quemenTagShow;



	    protected override void onInit()
        {
            base.onInit();
            if (quemenTagShow!=null)
            {
                MajiangQueMenDataCenter.instance.onDataChange += onQueMenChange;
                MajiangQueMenDataCenter.instance.onDataRemove += onQueMenChange;
            }
        }

        protected override void onClear()
        {
            base.onClear();
            // Removed without the null check; removing a handler that was never added leaves a C#
            // event unchanged.
            MajiangQueMenDataCenter.instance.onDataChange -= onQueMenChange;
            MajiangQueMenDataCenter.instance.onDataRemove -= onQueMenChange;

        }
        private void onBetInfoChange(int roomID)
        {
            if (roomID==this.roomID)
            {
                updateShow();
            }
        }


        private void onQueMenChange(int seatIndex)
        {
            // Only events for this seat update the tag.
            if (seatIndex == getSeatIndex() && quemenTagShow!=null)
            {
                quemenTagShow.showTag(MajiangQueMenDataCenter.instance.getData(seatIndex));
            }
        }
        protected override void updateShow(MsgTableInfo tableInfo, int seatIndex)
        {
            base.updateShow(tableInfo, seatIndex);
            if (quemenTagShow != null)
            {
                // Refreshed here too, so a full seat redraw also shows the current que-men value.
                quemenTagShow.showTag(MajiangQueMenDataCenter.instance.getData(seatIndex));
            }
        }
	}
}

/*
 * Base for seat widgets that draw one seat from the current room's table info. Setup runs once,
 * from Start or earlier from setSeatConfig: it reads the room ID, draws, and subscribes to table
 * state and room data changes when useAble is set. Each change redraws through updateShow, which
 * turns the display position into a data seat index and passes the table info to the overridable
 * updateShow(tableInfo, seatIndex).
 */
using UnityEngine;
using com.priravo.room.message;
using com.priravo.utils;


namespace com.priravo.game.ui
{
	public class UIBaseSeat : MonoBehaviour
    {
        [SerializeField]
		protected int seatTotal = 5;
		[SerializeField]
        private int seatDisplayIndex;


		public bool testMode = false;

		protected int roomID;

		private bool inited = false;
		public bool useAble = true;

		void Start (){
            onInit();
        }

		void OnDestroy (){
            onClear();
		}

		protected void checkInited(){
            if(!inited){
                onInit();
            }
		}
        protected virtual void onInit()
        {
            // The inited flag makes setup run once, whichever of Start and checkInited comes
            // first.
            if (inited)
            {
                return;
            }
            inited = true;
            roomID = GameDataCenter.getCurrentRoomID();
            updateShow();
            // An unusable seat skips subscribing; onUseAbleChange adds the handlers later if it
            // becomes usable.
            if (useAble)
            {
                checkSetEvent(true);
            }
        }

        protected virtual void onClear()
        {
            // Removing handlers that were never added is harmless for C# events, so this runs
            // whether or not the seat subscribed.
            checkSetEvent(false);
        }

		protected virtual void checkSetEvent(bool addEvent){
			if(addEvent){
                GameTable.instance.onTableStatChangeHandler += onTableStatChangeHandler;
                GameDataCenter.roomDataCenter.onDataChange += onRoomDataChange;
			}else{
                GameTable.instance.onTableStatChangeHandler -= onTableStatChangeHandler;
                GameDataCenter.roomDataCenter.onDataChange -= onRoomDataChange;
			}
		}

        private void onTableStatChangeHandler(MsgTableStat msg)
        {
            updateShow();
        }

        private void onRoomDataChange(int roomID)
        {
            if(roomID == GameDataCenter.getCurrentRoomID()){
                updateShow();
            }
        }

        private void onRoomInfoChange(int id)
        {

        }


		protected virtual void updateShow(){
            // With no seats the widget is left as it is; an unusable seat is hidden instead.
            if (seatTotal <= 0)
            {
                return;
            }
            if (!useAble)
            {
                gameObject.SetActive(false);
                return;
            }
			roomID = GameDataCenter.getCurrentRoomID ();

			if (roomID > 0) {
                MsgRoomInfo data = GameDataCenter.roomDataCenter.getData(roomID);
				// Nothing is drawn when the room ID is 0 or below or the room data is not table
				// info.
				if (data is MsgTableInfo) {
					MsgTableInfo tableInfo = (MsgTableInfo)data;
					int index = getSeatIndex ();
					updateShow (tableInfo, index);
				} else {
					
				}
			}
		}
        /**
         * 获取当前数据的真实位置
         * */
        public int getSeatIndex()
        {
            // Converts the stored display position into a data seat from the local player's seat
            // and seatTotal through SeatUtils.
            return SeatUtils.getDataIndexByDisplayIndex(seatDisplayIndex, GameTable.instance.getMySeatIndex(), seatTotal);
        }

        public void setSeatIndex(int seatIndex)
        {
            // The reverse of getSeatIndex: stores where data seat seatIndex appears for the local
            // player, then redraws.
            seatDisplayIndex = SeatUtils.getDisplayIndexBySeatIndex(seatIndex, GameTable.instance.getMySeatIndex(), seatTotal);
            updateShow();
        }

        public bool setUseAble(bool useAble)
        {
            if (this.useAble != useAble)
            {
                this.useAble = useAble;
                onUseAbleChange(useAble);
                return true;
            }
            return false;
        }
        protected virtual void onUseAbleChange(bool useAble)
        {
            // Before setup the handlers are left alone, since onInit subscribes by itself when
            // useAble is set.
            if (inited)
            {
                checkSetEvent(useAble);
            }
            if (useAble)
            {
                gameObject.SetActive(true);
            }
            updateShow();
        }

        public virtual void setSeatConfig(int seatIndex, int seatTotal)
        {
            this.seatTotal = seatTotal;
            // Here the value is stored as the display position without conversion, unlike
            // setSeatIndex.
            seatDisplayIndex = seatIndex;
            checkInited();
            // setUseAble redraws through onUseAbleChange only when the flag changed, so this
            // covers the unchanged case and a redraw always follows.
            if (!setUseAble(true))
            {
                updateShow();
            }
        }

		protected virtual void updateShow (MsgTableInfo tableInfo, int seatIndex)
		{
			
		}
	}
}

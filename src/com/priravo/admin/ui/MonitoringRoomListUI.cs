/*
 * Lists, in a VList, the child rooms of the room that AdminDataCenter currently monitors, looking
 * each child up in GameDataCenter.roomDataCenter. It redraws when that parent room's data changes.
 * In keepCurrentRoomMode it also redraws when the monitored room changes.
 */
using System.Security.Cryptography;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using com.priravo.game;
using com.priravo.game.mall;
using com.priravo.top.ui;
using com.priravo.net;
using com.priravo.top;
using com.priravo.gate.message;
using com.priravo.gate.room.ui;
using com.priravo.room.message;
using com.priravo.uicomp;
using com.priravo.admin.ui;
using com.priravo.admin.message;
using com.priravo.utils;


namespace com.priravo.admin.ui
{
    public class MonitoringRoomListUI : MonoBehaviour {

        [SerializeField]
        VList roomList;

        //是否保持房间，否则关闭房间时返回大厅
        [SerializeField]
        bool keepCurrentRoomMode;

        MsgRoomInfo[] roomInfoArray;
        /// <summary>
        /// Starts at 0, so setRoomID(0) changes nothing and leaves the list untouched until a
        /// nonzero room is set.
        /// </summary>
        int currentRoomID = 0;

        // Use this for initialization
        void Start()
        {
            if (keepCurrentRoomMode)
            {
                AdminDataCenter.onCurrentMonitoringRoomChange += onChangeRoom;
            }

            GameDataCenter.roomDataCenter.onDataChange += onRoomInfoChage;

            setRoomID(AdminDataCenter.getCurrentMonitoringRoomID());
        }

        void OnDestroy()
        {
            if (keepCurrentRoomMode)
            {
                AdminDataCenter.onCurrentMonitoringRoomChange -= onChangeRoom;
            }
            GameDataCenter.roomDataCenter.onDataChange -= onRoomInfoChage;
        }

        private void onChangeRoom(int roomID)
        {
            // The argument is ignored; the current ID is read from AdminDataCenter instead.
            setRoomID(AdminDataCenter.getCurrentMonitoringRoomID());
        }

        void onRoomInfoChage(int roomID)
        {
            // Only changes to the parent room redraw the list. A change to a child room alone does
            // not.
            if (currentRoomID==roomID)
            {
                changeUpdate();
            }
        }

        //设置父房间ID
        void setRoomID(int roomID)
        {
            if (currentRoomID != roomID)
            {
                currentRoomID = roomID;
                changeUpdate(); 
            }
        }

        //当数据变化时
        void changeUpdate()
        {
            MsgRoomInfo info = GameDataCenter.roomDataCenter.getData(currentRoomID);
            // With no parent data or no childRooms array, the list is cleared by passing null.
            if (info != null && info.childRooms != null)
            {
                //如果是房间信息则显示子房间列表			
                int i = 0;
                int n = info.childRooms.Length;
                roomInfoArray = new MsgRoomInfo[n];
                for (; i < n; i++)
                {
                    roomInfoArray[i] = GameDataCenter.roomDataCenter.getData(info.childRooms[i]);
                }
                roomList.setData(roomInfoArray);
            }
            else
            {
                roomList.setData(null);
            }
        }
    }
}
